/*
 * Vertical list navigation. A cursor object moves by contentHeight per step over the children of
 * scrollContent, and id tracks the highlighted index in the range 0 to contentCnt minus 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class VRScrollWindow : VRWidget
{
	public GameObject scrollContent;
	public GameObject cursor;
	public float contentHeight;
	public int initPosition;

	protected int id;
	protected int contentCnt;

	bool isInit;

	protected void Select(int id){
		for(int i = 0;  i < contentCnt; i++){
			Image ig = scrollContent.transform.GetChild(i).gameObject.GetComponent<Image>();
			if( ig != null && id != i ){
			}
		}
	}

	void OnEnable(){
		if( !isInit ){
			contentCnt = scrollContent.transform.childCount;
			print( "contentCnt" + contentCnt);
			id = initPosition;

			// The cursor starts at the centre of the list and is shifted up to entry initPosition;
			// with 4 entries of height 10 and initPosition 0 the shift is 20 minus 5, or 15, and
			// with 3 entries it is 10. isInit stops this additive shift from being applied again
			// on later enables.
			if( contentCnt % 2 == 0 ){
				cursor.transform.localPosition += new Vector3( 0, contentHeight * contentCnt / 2 - contentHeight / 2 - contentHeight * initPosition, 0); 
			}
			else{
				cursor.transform.localPosition += new Vector3( 0, contentHeight * (contentCnt-1) / 2  - contentHeight *  initPosition, 0 );
			}
			isInit = true;
		}
		Select(id);
	}

	public override void ProcDown ()
	{
		if( id < contentCnt-1 ){
			print( "UP" + this.gameObject.name);
		
			cursor.transform.localPosition += new Vector3( 0, -contentHeight, 0);
			id++;
			Select(id);
		}
	}

	public override void ProcUp ()
	{
		if( id > 0 ){
			print( "DN" + this.gameObject.name);
			
			cursor.transform.localPosition += new Vector3( 0, contentHeight, 0);
			id--;
			Select(id);
		}
	}

	public override void SetFocus ()
	{
		Select(id);
	}

	public override void ProcSelect ()
	{
	}
}
