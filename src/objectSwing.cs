using UnityEngine;

public class objectSwing : MonoBehaviour {
	
	public float amplitude;
	public bool startToTheLeft;
	public float seno;
	// pontos dos dois times, mantidos pelo RENROFENGameManager (HUD_Manager.saiHexagonos os lê)
	public int[] nPoints = new int[2];
		
	private float modifier;
	private Transform thisTransform;
	
	/// <summary>
	/// Inspector amplitude is always overwritten with 30.
	/// </summary>
	void Start () {
	
		thisTransform = gameObject.transform;
		amplitude = 30;
		if(startToTheLeft) {
			modifier = 1.0f;
			}
		else {
			modifier = -1.0f;
			}
		
	}
	
	void Update () {
	
		// oscilando na horizontal
		
		float newY = modifier * seno * amplitude;
		
		thisTransform.eulerAngles = new Vector3(0, newY, 0);		
	}
}
