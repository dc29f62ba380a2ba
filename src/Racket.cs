/*
 * Plays a racket's wait, shot and miss animation clips for a right or left side. setupRacket must
 * run first: it finds the ball by tag, puts all six clips on layer 0 with looping wait and
 * one-shot shot and miss, and starts the right-side wait. attack, miss and wait each choose the
 * clip suffix from the direction id, fade everything out through stopAllAnimation, then cross-fade
 * to the chosen clip. attack also starts a coroutine that returns to waiting once the shot ends.
 */
using UnityEngine;
using System.Collections;

public class Racket : MonoBehaviour {

    public const int DIR_ID_R = 0;
    public const int DIR_ID_L = 1;

	protected Ball_Main ball;
	private Animation animation;
    private string DIR_R = "R";
    private string DIR_L = "L";


	public void setupRacket () {
		this.ball = (Ball_Main)GameObject.FindWithTag("BallObj").GetComponent("Ball_Main");
		this.animation = GetComponent<Animation>();
		Util.debugPrint(this.animation.GetEnumerator().MoveNext());
		
		// With every clip on the same layer, a CrossFade fades out the others on that layer by
		// default.
		animation["Wait." + this.DIR_R].layer = 0;
		animation["Shot." + this.DIR_R].layer = 0;
		animation["Miss." + this.DIR_R].layer = 0;
		
		animation["Wait." + this.DIR_L].layer = 0;
		animation["Shot." + this.DIR_L].layer = 0;
		animation["Miss." + this.DIR_L].layer = 0;
		

		animation["Wait." + this.DIR_R].wrapMode = WrapMode.Loop;
		animation["Shot." + this.DIR_R].wrapMode = WrapMode.Once;
		animation["Miss." + this.DIR_R].wrapMode = WrapMode.Once;
		
		animation["Wait." + this.DIR_L].wrapMode = WrapMode.Loop;
		animation["Shot." + this.DIR_L].wrapMode = WrapMode.Once;
		animation["Miss." + this.DIR_L].wrapMode = WrapMode.Once;
		
		animation.Stop();
		animation.Play("Wait." + this.DIR_R);
	}


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Polls every 0.1 s, so the fade back to Wait can start up to 0.1 s after the shot finishes.
	/// </summary>
	IEnumerator checkAttackAnimation (string dir){
		while(animation.IsPlaying("Shot."+dir)){
			yield return new WaitForSeconds (0.1f);
		}
		
		animation.CrossFade("Wait."+dir, 0.2f);
	}

	public void attack (int dir){
		// Any id other than DIR_ID_L, such as 0 or 7, selects the right side.
		string target_dir = this.DIR_R;
		if (dir == DIR_ID_L) {
			target_dir = this.DIR_L;
		}
		stopAllAnimation ();
		animation.CrossFade("Shot."+target_dir, 0.2f);
		// Starting the coroutine by its string name is what lets StopCoroutine in stopAllAnimation
		// cancel it by the same name.
		StartCoroutine ("checkAttackAnimation", target_dir);
	}

	private void stopAllAnimation(){
		// Stops a running shot's return to waiting, then fades every clip's weight to zero over
		// 0.2 s, matching the cross-fade time used after it.
		StopCoroutine ("checkAttackAnimation");
		animation.Blend("Wait."+this.DIR_R, 0, 0.2f);
		animation.Blend("Wait."+this.DIR_L, 0, 0.2f);
		animation.Blend("Shot."+this.DIR_R, 0, 0.2f);
		animation.Blend("Shot."+this.DIR_L, 0, 0.2f);
		animation.Blend("Miss."+this.DIR_R, 0, 0.2f);
		animation.Blend("Miss."+this.DIR_L, 0, 0.2f);	
	}


	public void miss (int dir){
		string target_dir = this.DIR_R;
		if (dir == DIR_ID_L) {
			target_dir = this.DIR_L;
		}
		stopAllAnimation ();
		animation.CrossFade("Miss."+target_dir, 0.2f);
	}

	/// <summary>
	/// Unlike attack, this starts no coroutine, so the chosen Wait clip simply loops.
	/// </summary>
	internal void wait (int dir){
        string target_dir = this.DIR_R;
        if (dir == DIR_ID_L) {
            target_dir = this.DIR_L;
        }
        stopAllAnimation();
        animation.CrossFade("Wait." + target_dir, 0.2f);
    }
}
