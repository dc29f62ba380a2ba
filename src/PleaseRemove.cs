/*
 * Activates and deactivates this GameObject, copying life into l_life at startup and on each Show.
 */
using UnityEngine;

public class PleaseRemove : MonoBehaviour {


	private float l_life; 
	public float life;

	// Use this for initialization
	void Start ()
	{
		l_life = life;
	}

	public void Show() {
		l_life = life;
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
