/*
 * Keeps an NGUI UIRoot at a fixed design height. It raises that height on screens that are taller
 * in proportion than the manualWidth by manualHeight design, so content stays visible. It runs in
 * the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NGUIUtilScalableUIRoot : MonoBehaviour {
	private UIRoot uiRoot_ = null;

	// デバイスとする画面のサイズ
	// たとえば1280x720に合わせて設計しているのであれば、
	// manualWidth=1280, manualHeight=720 とする
	public int manualWidth	= 1280;
	public int manualHeight	= 720;

	public float ratio
	{
		get
		{
			// UIがすでに縮尺されている場合を考慮し、UIサイズではなくデバイスの単純な縮尺を返却する
			if(!uiRoot_) {
				return 1;
			}
			return ((float)Screen.height / uiRoot_.manualHeight);
		}
	}

	private void Awake() {
		uiRoot_ = GetComponent<UIRoot>();
	}
	
	//-----------------------------------------------------------------------
	// 更新
	//-----------------------------------------------------------------------
	private void Update()
	{
		// ■描画サイズを調整する
		if (uiRoot_ == null || manualWidth <= 0 || this.manualHeight <= 0) {
			return ;
		}
		int manualHeight = this.manualHeight;

		// 設計想定外サイズの場合は、内容が見えなくならないよう多少調整する ////////
		// （現時点では最低でも横幅はこのサイズ以上にして設計しているので、縦は拡げるよう調整する）
		float ratio = ((float)(Screen.height * this.manualWidth) / (Screen.width * this.manualHeight));
		if (ratio > 1) {
			manualHeight = (int)(manualHeight * ratio);
		}

		// BattleSceneの仕様・実装に沿う形でUIRootを設定しておく。
		// このスクリプトは設計想定内のデバイスサイズでは何もしてはならない。
		// 設計想定外（manualHeightが変わる時）のみUIRootを調整すること。
		if (uiRoot_.scalingStyle != UIRoot.Scaling.FixedSize) {
			uiRoot_.scalingStyle = UIRoot.Scaling.FixedSize;
		}
		// Each property is written only when it differs, so a screen matching the design changes
		// nothing.
		if (uiRoot_.manualHeight != manualHeight) {
			uiRoot_.manualHeight = manualHeight;
		}
		if (uiRoot_.minimumHeight > 1) {
			uiRoot_.minimumHeight = 1;
		}
		if (uiRoot_.maximumHeight < int.MaxValue) {
			uiRoot_.maximumHeight = int.MaxValue;
		}
	}
}
