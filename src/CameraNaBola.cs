/*
 * Keeps this object one unit from the ball along world x and turned toward it, once a manager is
 * set through SetTarget or the inspector. Until then it stays where it is.
 */
using UnityEngine;

public class CameraNaBola : MonoBehaviour {
	
	public Transform thisTransform;
	public RENROFENBallManager ballManager;
	
	// Use this for initialization
	void Start () {
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(ballManager){
			// The sign of scorePoint.x picks the side: if it is positive, the camera sits at lower
			// x than the ball, otherwise at higher x.
			if(ballManager.scorePoint.x > 0) thisTransform.position = ballManager.ballTransform.position - Vector3.right;
			else thisTransform.position = ballManager.ballTransform.position + Vector3.right;
			thisTransform.LookAt(ballManager.ballTransform);
			
		}
		
	}
	
	public void SetTarget(RENROFENBallManager manager){
		ballManager = manager;
	}
	
}
