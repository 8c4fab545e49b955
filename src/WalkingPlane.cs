/*
 * Moves the object at speed toward each point of goals in turn, treating a goal as reached within
 * 0.2 units. After the last goal it either jumps back to where it began and repeats, or removes
 * this component.
 */
using UnityEngine;

public class WalkingPlane : MonoBehaviour {

	Transform thisTransform;
	public Vector3[] goals;
	public float speed;
	int goalIndex = 0;
	public bool loop;
	Vector3 startPosition;
	
	void Start () {
		thisTransform = transform;
		startPosition = thisTransform.position;
	}
	
	void Update () {
		MoveTheFatAss();
	}
	
	void MoveTheFatAss(){
		Vector3 currentPosition = thisTransform.position;
		if(Vector3.Distance(currentPosition, goals[goalIndex]) > 0.2f){
			Vector3 direcao = goals[goalIndex] - currentPosition;
            thisTransform.Translate(Vector3.Normalize(direcao) * speed * Time.deltaTime);
		}else if(goalIndex < (goals.Length - 1))
			goalIndex++;
		else{
			if(loop){
				goalIndex = 0;
				// The route restarts from the starting position, not from goals[0].
				thisTransform.position = startPosition;
			}else{
				enabled = false;
				Destroy(this);
			}
		}
	}
}
