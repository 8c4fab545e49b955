/*
 * Each frame, copies logoTrans's local position onto this object, shifted by -0.078 on y and -0.4
 * on z.
 */
using UnityEngine;

public class logo : MonoBehaviour {
	private Transform thisTransform;
	public Transform logoTrans;

	void Start () {
		thisTransform = transform;
	}
	
	void Update () {
		thisTransform.localPosition = new Vector3(logoTrans.localPosition.x,logoTrans.localPosition.y-0.078f, logoTrans.localPosition.z-0.4f);
	}
}
