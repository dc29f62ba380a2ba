// Does the engine's part for the title scene, which is not written: its objects, built with the game's own classes.
using UnityEngine;

public static class TitleScene
{
	public static TitleBehavior Build()
	{
		GameObject root = new GameObject("Title");
		// In Unity, components on an inactive object don't wake until it is switched on, so
		// keeping the root off until the final SetActive(true) lets their start-up code see every
		// field set below.
		root.SetActive(false);
		TitleBehavior title = root.AddComponent<TitleBehavior>();
		title.formerui = Child(root, "FormerUI");
		// Only named children are made under FormerUI, with no components on them.
		foreach (string button in new[] { "ButtonClient", "ButtonServer", "Button1PPlay", "Button2PPlay" }) {
			Child(title.formerui, button);
		}
		title.latterui = Child(root, "LatterUI");
		title.vrShopMenu = Child(root, "VRShopMenu");
		// The shop menu starts hidden; Program's loop reads its activeSelf to tell when the shop
		// has opened.
		title.vrShopMenu.SetActive(false);
		title.connectionTex = root.AddComponent<ConnectionTexture>();
		title.connectionTex.pleaseSelect = Child(root, "PleaseSelect");
		title.connectionTex.connecting = Child(root, "Connecting");
		title.connectionTex.connectionError = Child(root, "ConnectionError");
		title.dialog = root.AddComponent<ConnectionErrorDialog>();
		title.dialog.dialog = Child(root, "ErrorDialog");
		// The error object starts hidden; Program watches title.dialog.enable rather than this
		// object.
		title.dialog.dialog.SetActive(false);
		title.explorer = root.AddComponent<Explorer>();
		title.ipadrReceiver = root.AddComponent<IPAdrReceiver>();
		title.ipadrResponder = root.AddComponent<IPAdrResponder>();
		title.matchMaking = root.AddComponent<NetworkConnectByMatchMaking>();
		// The back-reference lets StartMatching call setServerIP and goNextStage on the title.
		title.matchMaking.title = title;
		// Put on its own top-level object, which is active from the start, unlike the Title root.
		new GameObject("SoomlaInitializer").AddComponent<SoomlaInitializer>();
		root.SetActive(true);
		return title;
	}

	/// <summary>
	/// Makes an empty object under the parent's transform; it carries no components.
	/// </summary>
	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}
}
