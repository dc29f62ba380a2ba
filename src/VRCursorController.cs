/*
 * Turns touches into remote cursor commands sent through IOSProxy: drags in the screen centre
 * stream relative moves, and a release becomes a flick or a click. Every 20 ms it also feeds
 * acceleration and gyro attitude to a CursorCancelDetector. All input is ignored while the quit
 * dialog is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VRCursorController : MonoBehaviour {

	private bool down;
	private Vector3 moveStartPos;
	private Vector3 moveEndPos;
	private Vector3 flickStartPos;
	private Vector3 flickEndPos;
	private CursorCancelDetector accelMan = new CursorCancelDetector ();
	private SensorEvent sensorEvent = new SensorEvent ();
	public VRQuitController quitDialog;
	private int cnt = 0;
	private float accelUpdateThreshold = 200f;
	private float accelUpdateMillisec = 0f;

	public float cursorMoveTimeThresh = 0.1f;
	public float flickTimeThresh = 1f;
	/// <summary>
	/// cursorNotify and flickNotify time the current drag and are zeroed on press; clickNotify
	/// keeps counting across frames and is zeroed only when a click is sent.
	/// </summary>
	private float cursorNotify;
	private float flickNotify;
	private float clickNotify;
	public float clickTimeThresh = 0.5f;
	public float flickThreshX = 50.0f;
	public float flickThreshY = 50.0f;

	void Start () {
	}

	void Update () {
		if (quitDialog.enable) {
			return;
		}
		cnt++;
		if (cnt % 60 == 0) {
			Debug.Log ("Update!!");
		}

		if (Input.GetMouseButtonDown (0)) {
			Debug.Log ("Down!!");
		}

		if (Input.GetMouseButtonUp (0)) {
			Debug.Log ("Up!!");
		}

		ProcCursorMove ();
		ProcCancel ();
	}

	private void ProcCursorClick() {
		if (Input.GetMouseButton (0)) {
			Util.debugPrint("Cursor Click!");
		}
	}

	private void ProcCancel() {
		accelUpdateMillisec += Time.deltaTime * 1000.0f;
		if (accelUpdateMillisec > 20.0f) {
			this.sensorEvent.setType (1);
			// One event object is reused: type 1 carries acceleration with x and z swapped, then
			// type 2 carries gyro attitude.
			sensorEvent.values [0] = Input.acceleration.z;
			sensorEvent.values [1] = Input.acceleration.y;
			sensorEvent.values [2] = Input.acceleration.x;
			this.accelMan.onSensorChanged (sensorEvent);
			this.sensorEvent.setType (2);
			sensorEvent.values [0] = Input.gyro.attitude.x;
			sensorEvent.values [1] = Input.gyro.attitude.y;
			sensorEvent.values [2] = Input.gyro.attitude.z;
			this.accelMan.onSensorChanged (sensorEvent);
			accelUpdateMillisec = 0.0f;
		}
	}

	private void ProcCursorMove() {
		if (down == false) {
			if (Input.GetMouseButtonDown (0)) {

				// Presses outside the middle 60% are ignored; on a 1000-pixel-wide screen x must
				// lie between 200 and 800.
				if (Input.mousePosition.x < Screen.width * 0.2f
				    || Input.mousePosition.x > Screen.width * 0.8f
				    || Input.mousePosition.y < Screen.height * 0.2f
				    || Input.mousePosition.y > Screen.height * 0.8f) {
					return;
				}

				down = true;
				this.moveStartPos = Input.mousePosition;
				this.flickStartPos = Input.mousePosition;
				this.cursorNotify = 0;
				this.flickNotify = 0;
			}
		}
		this.clickNotify += Time.deltaTime;
		if (down) {
			this.cursorNotify += Time.deltaTime;
			this.flickNotify += Time.deltaTime;

			// Every 0.1 s of drag the movement since the last report is sent and becomes the new
			// origin, so deltas go out, not positions.
			if(cursorNotify >= cursorMoveTimeThresh) {
				moveEndPos = Input.mousePosition;
				Vector3 vec = moveEndPos - moveStartPos;
				IOSProxy.SendCommand (BTCommand.createCursorMoveCmd((int)vec.x, (int)vec.y));
				this.moveStartPos = this.moveEndPos;
				cursorNotify = 0;
			}

			if (Input.GetMouseButtonUp (0)) {
				down = false;
				flickEndPos = Input.mousePosition;
				Vector3 vec = flickEndPos - flickStartPos;
				// A flick is sent only if the release came within 1 s of the press; a non-flick
				// counts as a click only if 0.5 s have passed since the last click.
				int dir = GetFlickDir(vec);
				if(dir != -1) {
					if(flickNotify <= flickTimeThresh) {
						IOSProxy.SendCommand (BTCommand.createCursorFlickCmd(dir));
					}
				}else{
					if(clickNotify >= clickTimeThresh) {
						clickNotify = 0f;
						IOSProxy.SendCommand(BTCommand.createCursorClickCmd());
					}
				}
				flickNotify = 0;
			}
		}
	}

	/// <summary>
	/// Picks the dominant axis, ties going to x, and returns 0 right, 1 left, 2 up, 3 down, or -1
	/// below threshold; (30, -80) gives 3, while (40, 10) gives -1.
	/// </summary>
	private int GetFlickDir(Vector3 dir) {
		if (Mathf.Abs (dir.y) > Mathf.Abs (dir.x)) {
			if (dir.y > flickThreshY) {
				return 2;
			} else if (dir.y < -flickThreshY) {
				return 3;
			}
		} else {
			if (dir.x > flickThreshX) {
				return 0;
			} else if (dir.x < -flickThreshX) {
				return 1;
			}
		}
		return -1;
	}
}
