using UnityEngine;

public class LookAtBall : MonoBehaviour {
	
	public Transform target;
	public Transform playerPos;												//Variable que determinara la posición de la camara auxiliar para calcular la dirección del vector
	
	private Vector3 lookVector = Vector3.zero;							//Vector de direccón
	private Vector3 worldUp;
	private Vector3 ballDir;
	private Vector3 fwd;
	private Vector3 upDir;
	
	private bool activated;
	private Transform thisTransform;
	
	void Awake(){
		activated = false;
	}
	
	void Start(){
		thisTransform = transform;												//Guarda la posición de la cabeza
	}
	
	/// <summary>
	/// Does nothing until SetBall has been called, so target must be set through SetBall rather
	/// than only in the inspector.
	/// </summary>
	void Update () {
		if(activated){
			
			//Variables
			ballDir = target.position - thisTransform.position;					//Vector que va a la pelota
			fwd = playerPos.TransformDirection(Vector3.forward);					//Posición Frontal camara
			// The player's local right axis serves as the up hint for LookRotation.
			upDir = playerPos.TransformDirection(Vector3.right);					//Posición Arriba camara
			
			// Tracks the ball only within 70 degrees of the player's forward direction; otherwise
			// it eases back to looking straight ahead.
			if(Vector3.Angle(fwd, ballDir) < 70.0f){
				lookVector = ballDir;											//Guarda el vector dirección
			}else{
				lookVector = playerPos.TransformDirection(0, 0, 1);
			}
			
			// A fixed factor of 0.01 per frame means the turn speed depends on frame rate.
			thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation,                                      
				Quaternion.LookRotation(lookVector, upDir),								//Cuaternión(interpola el vector de direción y la orientación de la escena)
				0.01f );														//Velocidad de interpolado
		}
	}
	
	//Setters
	public void SetPlayerPos(Transform Pos){
		playerPos = Pos;												//Posición auxiliar
	}
	
	public void SetBall(Transform BallPos){								//Pelota
		target = BallPos;
		activated = true;
	}
}
