using UnityEngine;
using Soomla.Store;

/// <summary>
/// SOOMLA's initializer acts as a Singleton. The {@link onSoomlaStoreInitialized}
/// event is fired once when SOOMLA is initialized.
/// </summary>
public class SoomlaInitializer : MonoBehaviour {
	/// <summary>
	/// Static, so it persists across scenes and blocks Start from initialising the store a second
	/// time.
	/// </summary>
	public static bool initialized = false;
	/// <summary>
	/// Awake is called when the script instance is being loaded.
	/// </summary>
	void Awake() {
		// Keeps this object across scene loads.
		DontDestroyOnLoad(this);
	}

	private void onSoomlaStoreInitialized() {
		Debug.Log("soomla store initialized.");
		// Set only when the store reports it is initialised, not when initialisation begins.
		initialized = true;
	}
	
	/// <summary>
	/// Start is called on the frame when a script is enabled just 
	/// before any of the Update methods is called the first time.
	/// </summary>
	void Start() {
		if(!initialized){
			Debug.Log("soomla store initialize start.");
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
			SoomlaStore.Initialize(new SmashItem());
			
			// The billing service is started in the background only on Android.
			if (Application.platform == RuntimePlatform.Android) {
				SoomlaStore.StartIabServiceInBg();
			}
		}
	}
	
	public void OnApplicationQuit() {
		// Reset so the next Start initialises the store again.
		initialized = false;
		SoomlaStore.StopIabServiceInBg();
	}
}
