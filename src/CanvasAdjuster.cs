/*
 * Once at startup, and only with Cardboard VR mode off, applies inspector-set position and scale
 * to the canvas and a render-texture object; in VR mode the authored layout stays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CanvasAdjuster : MonoBehaviour {

	public Canvas canvas;
	public Vector3 canvasPos;
	public Vector3 renderTexPos;
	public Vector3 renderTexScale;
	public float canvasScale;
	public GameObject renderTex;
	
	void Start () {
		if (CardboardSetting.cardboardEnable == false) {
			canvas.transform.localPosition = this.canvasPos;
			canvas.scaleFactor = this.canvasScale;
			renderTex.transform.position = renderTexPos;
			renderTex.transform.localScale = renderTexScale;
		}
	}

	void Update () {
	}
}
