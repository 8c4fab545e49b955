/*
 * Once Run has been called, each frame eases pointToLook toward the middle of the box spanned by
 * the players' x and z positions, keeping its height.
 */
using UnityEngine;

public class RENROFENCameraControl : MonoBehaviour {
	
	public Transform target;
	public Transform pointToLook;
	public Vector3 leftPoint;
	public Vector3 rightPoint;
	public float leftLimit;
	public float rightLimit;
	public float limitZoomOut;
	public float limitZoomIn;
	public bool running;
	public Transform[] playersArray = new Transform[4];
	// Use this for initialization
	void Awake(){
		running = false;
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(running)
			AdjustPosition(playersArray);
	}
	
	void AdjustPoint(float newX, float newZ){
	}
	
	/// <summary>
	/// Moves pointToLook a tenth of the remaining way to the box center on each call, so it closes
	/// in over several frames and its pace depends on frame rate.
	/// </summary>
	void AdjustPosition(Transform[] targetsArray){
		//Variaveis de posicao dos players
		float xBallSum = 0;
		float zBallSum = 0;
		// The bounds start at the infinities so the first player sets them. Every entry of the
		// array must hold a transform, since each one's position is read.
		float xMax = Mathf.NegativeInfinity;
		float xMin = Mathf.Infinity;
		float zMax = Mathf.NegativeInfinity;
		float zMin = Mathf.Infinity;
		// The center is the middle of the bounds, not the average. Players at x 0, 0, 0 and 10
		// give x 5.
		for(int i=0; i < targetsArray.Length; i++){
			//achar o xMax
			if(targetsArray[i].position.x > xMax)
				xMax = targetsArray[i].position.x;
			//xMin
			if(targetsArray[i].position.x < xMin)
				xMin = targetsArray[i].position.x;
			//zMax
			if(targetsArray[i].position.z > zMax)
				zMax = targetsArray[i].position.z;
			//zMin
			if(targetsArray[i].position.z < zMin)
				zMin = targetsArray[i].position.z;
				
					
			xBallSum += targetsArray[i].position.x;
			zBallSum += targetsArray[i].position.z;
		}
		
		//Faz a normalizacao de todos pelo pointToLook
		pointToLook.position = Vector3.Lerp(pointToLook.position, new Vector3((xMin + xMax)/2, pointToLook.position.y , (zMin + zMax)/2), 0.1f);
	}

	public void SetTarget(BallClass b, Transform t){
		target = t.transform;
	}
	
	/// <summary>
	/// Run is the only thing here that turns tracking on; Awake turns it off.
	/// </summary>
	public void Run(){
		running = true;
	}
	
}
