/*
 * Holds a reference to a UI Text; it has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppSteroidSampleUGUI : MonoBehaviour {
	public Text textLog;
}
