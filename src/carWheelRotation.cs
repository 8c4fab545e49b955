/*
 * Each Wheels call turns the wheel about its local x axis by twice currentSpeed degrees.
 */
using UnityEngine;

public class carWheelRotation : MonoBehaviour {

	
	void Wheels (float currentSpeed) {
		float towheelsRotation=2f;
		transform.Rotate(new Vector3(towheelsRotation, 0,0) * currentSpeed);
	}
}
