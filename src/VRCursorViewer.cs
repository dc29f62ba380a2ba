/*
 * Moves an on-screen cursor by received offsets within a limit rectangle, remembers the
 * VRButton-tagged object it touches through collision callbacks, and clicks that button on
 * request.
 */
using UnityEngine;
using UnityEngine.UI;

public class VRCursorViewer : MonoBehaviour {
	private BoxCollider collider;
	private Button vrBtn;
	private Rigidbody rigid;
	public Rect moveLimit;
	public Vector3 resetPosition;

	void Start () {
		collider = GetComponent<BoxCollider> ();
	}
	
	void Update () {		
	}

	public void Move(int x, int y) {
		// Offsets are scaled down tenfold and clamped, with moveLimit.x and width bounding x and
		// height and y bounding y; with width 10 and x at 9, a move of 30 becomes 1.
		float xPow = x / 10.0f;
		float yPow = y / 10.0f;
		if (x > 0) {
			if (this.transform.localPosition.x + xPow > moveLimit.width) {
				xPow = moveLimit.width - this.transform.localPosition.x;
			}
		}
		if (x < 0) {
			if (this.transform.localPosition.x + xPow < moveLimit.x) {
				xPow = moveLimit.x - this.transform.localPosition.x;
			}
		}
		if (y > 0) {
			if (this.transform.localPosition.y + yPow > moveLimit.y) {
				yPow = moveLimit.y - this.transform.localPosition.y;
			}
		}
		if (y < 0) {
			if (this.transform.localPosition.y + yPow < moveLimit.height) {
				yPow = moveLimit.height - this.transform.localPosition.y;
			}
		}
		this.transform.localPosition += new Vector3 (xPow, yPow, 0f);
	}

	public void Click() {
		if (vrBtn != null) {
			vrBtn.onClick.Invoke();
		}
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.collider.tag.Equals ("VRButton") == true) {
			vrBtn = collision.gameObject.GetComponent<Button>();
		}
	}

	/// <summary>
	/// Refreshing on Stay picks the button back up after another tagged button's exit cleared it.
	/// </summary>
	void OnCollisionStay(Collision collision) {
		if (collision.collider.tag.Equals ("VRButton") == true) {
			vrBtn = collision.gameObject.GetComponent<Button>();
		}
	}
	void OnCollisionExit(Collision collision) {
		if (collision.collider.tag.Equals ("VRButton") == true) {
			vrBtn = null;
		}
	}

	public void Reset() {
		// Only an inactive cursor is reset, so a visible cursor keeps its position.
		if (this.gameObject.activeSelf == false) {
			vrBtn = null;
			this.gameObject.SetActive (true);
			this.transform.localPosition = this.resetPosition;
		}
	}
	public void Hide() {
		vrBtn = null;
		this.gameObject.SetActive (false);
	}
}
