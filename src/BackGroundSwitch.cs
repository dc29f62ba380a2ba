/*
 * Each button handler picks one of three stages: it shows that stage's background, hides the other
 * two, stores the index in Constants.STAGE_NUM and puts the camera at that stage's stored position
 * and rotation.
 */
using UnityEngine;

/// <summary>
/// Shows one stage background and moves the camera to that stage's view.
/// </summary>
public class BackGroundSwitch : MonoBehaviour {
	public GameObject gym;
	public GameObject forest;
	public GameObject ground;
	public Transform cameraTransform;

	/// <summary>
	/// 0, 1 and 2 select gym, forest and ground; any other value hides all three yet is still
	/// stored.
	/// </summary>
	void SetStage(int stage, Vector3 camPos, Quaternion camRot) {
		gym.SetActive(stage == 0);
		forest.SetActive(stage == 1);
		ground.SetActive(stage == 2);
		Constants.STAGE_NUM = stage;
		cameraTransform.position = camPos;
		cameraTransform.rotation = camRot;
	}

	public void OnGymButtonClick() {
		SetStage(0, Constants.CAM_POS_STAGE_1, Constants.CAM_ROT_STAGE_1);
	}

	public void OnForestButtonClick() {
		SetStage(1, Constants.CAM_POS_STAGE_2, Constants.CAM_ROT_STAGE_2);
	}

	public void OnGroundButtonClick() {
		SetStage(2, Constants.CAM_POS_STAGE_3, Constants.CAM_ROT_STAGE_3);
	}
}
