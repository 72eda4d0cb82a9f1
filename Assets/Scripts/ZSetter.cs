/*
 * Copies local y into local z so depth order follows vertical position.
 */
using UnityEngine;

public class ZSetter : MonoBehaviour {

	public static void SetZ(GameObject target){
		target.transform.localPosition = new Vector3(target.transform.localPosition.x, target.transform.localPosition.y, target.transform.localPosition.y);
	}
}
