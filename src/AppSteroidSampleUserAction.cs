/*
 * Lists user actions fetched page by page from FASUserAction as prefab rows under
 * userActionsContent, each row with a button that deletes that action through FASUserAction and
 * then destroys the row. Enabling the component loads page 1, and disabling it destroys every row.
 * The buttons list, userActionsMeta and isFetching are shared between the fetch callback, the
 * click handlers and DeleteAll.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Cyvanix.AppSteroid;
using Cyvanix.AppSteroid.Models;
using System.Collections.Generic;

using Error = Cyvanix.AppSteroid.Models.Error;

public class AppSteroidSampleUserAction : MonoBehaviour {

	public AppSteroidSampleUGUI fasSample;

	public GameObject prfbUserActionContent;

	public Transform userActionsContent;

	ListMeta userActionsMeta;

	List<GameObject> buttons = new List<GameObject>();

	public GameObject nextButton;

	/// <summary>
	/// Set before a request and cleared in its callback, so Fetch ignores calls made while a page
	/// is still loading, such as repeated Next clicks.
	/// </summary>
	bool isFetching;


	// Use this for initialization
	void Start () {
		this.nextButton.gameObject.SetActive (false);
	}

	void OnEnable(){
		this.Fetch (1);
	}

	void OnDisable(){
		this.DeleteAll ();
	}

	void Fetch( uint page ){
		if (this.isFetching == true) {
			return;
		}

		this.isFetching = true;

		FASUserAction.FetchAllUserActions(page, false, (IList<UserAction> userActions, ListMeta meta, Error error) => {

			this.isFetching = false;

			if (error != null) {
				Debug.LogError(error.ToString());
				this.fasSample.textLog.text += error.ToString() + "\n";
				return;
			}

			// Kept so OnClickNext can read NextPage, and the next button is shown only when a
			// further page exists.
			this.userActionsMeta = meta;
			this.nextButton.gameObject.SetActive(meta.NextPage != null);

			foreach (var ua in userActions) {
				GameObject content = Instantiate(this.prfbUserActionContent) as GameObject;
				this.buttons.Add(content);
				content.transform.SetParent(this.userActionsContent, false);

				// Takes the next button's current sibling index, so when both share a parent each
				// new row lands just above the button.
				content.transform.SetSiblingIndex(nextButton.transform.GetSiblingIndex());
				content.GetComponentInChildren<Text>().text = ua.ToString();

				if (ua.type == FASUserAction.Type.SNS_PERMISSION || ua.type == FASUserAction.Type.SNS_POST || ua.type == FASUserAction.Type.CUSTOM) {
					content.GetComponentInChildren<Text>().text += "\n" + ua.ChosenComponentForSharing;
				}
				// Copied into a local that the delete handler below captures for this row.
				string uaId = ua.Id;
				content.GetComponentInChildren<Button>().onClick.AddListener(()=> {
					FASUserAction.DeleteUserAction(uaId, (Error e)=>{
						if (e != null) {
							Debug.LogError(e.ToString());
						}else{
							Destroy(content.gameObject);
							buttons.RemoveAll(x => x == null);
						}
					});
				});
			}
		});
	}

	public void OnClickNext(){
		this.Fetch (this.userActionsMeta.NextPage.Value);
	}

	public void OnClickDeleteAll(){
		FASUserAction.DeleteAllUserActions ((Error error) => {
			if (error != null) {
				Debug.LogError(error.ToString());
			}else{
				this.DeleteAll();
			}
		});
	}

	/// <summary>
	/// Removes only the displayed rows and paging state, and OnClickDeleteAll calls it after its
	/// own delete request succeeds.
	/// </summary>
	void DeleteAll(){
		foreach (GameObject go in this.buttons) {
			Destroy(go.gameObject);
		}
		this.buttons.Clear ();
		this.nextButton.gameObject.SetActive (false);
		this.userActionsMeta = null;
	}
}
