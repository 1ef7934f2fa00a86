/*
 * Focuses a ship model on one part. Each frame, Update passes showIndex to ShowPart, which acts
 * only when the index changes. ShowPart tweens this transform to the part's stored local position
 * and rotation and swaps materials. Index 0 is the whole-body view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UICom_ShipUpgradePos : MonoBehaviour {

	[System.Serializable]
	public class ShipPart{
		public GameObject partObject;
		public Material originalMaterial;
		public Material silhouetteMaterial;
		public Vector3 position;
		public Vector3 rotation;
	}

	[Range(0,7)]
	public int showIndex;

	public List<ShipPart> shipParts;

	public GameObject[] hideObjects;

	public float transTime = 0.5f;

	/// <summary>
	/// Starting at -1 makes the first Update apply showIndex even when it is 0.
	/// </summary>
	int oldIndex = -1;

	/// <summary>
	/// The interpolation factor is elapsed time over animTime, e.g. 0.1 s into a 0.5 s tween gives
	/// 0.2. The final assignment snaps to the target because the last step can stop short. If
	/// animTime is 0 or less, the loop never runs and the transform jumps straight to the target.
	/// </summary>
	IEnumerator TweenPos(Vector3 fromPosition, Vector3 toPosition, float animTime) {
		float limitTime = animTime;
		while (animTime > 0.0f) {
			transform.localPosition = Vector3.Slerp(fromPosition, toPosition, (limitTime - animTime)/limitTime);
			animTime -= Time.deltaTime;
			yield return null;
		}
		transform.localPosition = toPosition;
	}

	IEnumerator TweenRot(Quaternion fromRotation, Quaternion toRotation, float animTime) {
		float limitTime = animTime;
		while (animTime > 0.0f) {
			transform.localRotation = Quaternion.Slerp(fromRotation, toRotation, (limitTime - animTime)/limitTime);
			animTime -= Time.deltaTime;
			yield return null;
		}
		transform.localRotation = toRotation;
	}

	public void ShowPart(int index) {
		if (oldIndex == index) {
			return;
		}

		bool isBody = index == 0;
		Vector3 originalPosition = this.transform.localPosition;
		Vector3 targetPosition = shipParts[index].position;
		Quaternion originalRotation = this.transform.localRotation;
		Quaternion targetRotation = Quaternion.Euler(shipParts[index].rotation);

		// Cancels tweens still running for the previous index so two tweens do not fight over the
		// transform.
		StopAllCoroutines();
		StartCoroutine(TweenPos(originalPosition, targetPosition, transTime));
		StartCoroutine(TweenRot(originalRotation, targetRotation, transTime));

		// In the body view every part uses its original material. Otherwise only the chosen part
		// does and the rest use silhouettes. Each partObject needs a MeshRenderer, and index must
		// be valid for shipParts.
		for (int i=0;i<shipParts.Count;i++) {
			MeshRenderer mesh = shipParts[i].partObject.GetComponent<MeshRenderer>();
			if (index == i) {
				mesh.material = shipParts[i].originalMaterial;
			} else if (isBody) {
				mesh.material = shipParts[i].originalMaterial;
			} else {
				mesh.material = shipParts[i].silhouetteMaterial;
			}
		}

		for (int i=0;i<hideObjects.Length;i++) {
			hideObjects[i].SetActive(isBody);
		}

		oldIndex = index;
	}

	void Update() {
		ShowPart(showIndex);
	}
}
