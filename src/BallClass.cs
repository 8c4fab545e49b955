using UnityEngine;

/// <summary>
/// Holds the ball's flight state: path points, angles, speeds, the landing point and the net, block
/// and score outcomes.
/// </summary>
public class BallClass : MonoBehaviour {
	public float decAng;
	public GameObject traceObject;
	public bool trace;
	public ParticleEmitter particle;
	public Vector3[] positions;
	public float[] angles;
	public Vector3 finalPoint;			// the point where the ball will fall
	public bool ballMoving ;
	public float fHeight;
	public float fixAngVelocity;
	public float xVelocity;
	public float zVelocity;
	public float angVelocity;
	public float currentAngle;
	public float startingAngle;
	public float currentMaxHeight;
	/// <summary>
	/// Ball movement and rotation are centred on this point.
	/// </summary>
	public Vector3 refPoint;			// a reference point - acts as a center of ball movement and rotation
	public Vector3 startingPos;
	public Vector3 willHitNetPoint;
	public bool willHitNet;
	public bool willPassUnderNet;
	public bool willPlaf;
	public bool canBlock;
	public bool pointScored;
 }
