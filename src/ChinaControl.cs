/*
 * Drives a figure that walks back and forth along the caminho waypoints and at random stops to
 * idle or to write, facing the world origin when it is not walking. Update sends each frame to the
 * handler for chinaState. Each handler plays its clip and picks the next state from a 0–100 roll
 * when its clip nears its end, when a waypoint is reached, or when 2.2 seconds of walking pass. A
 * trigger touched by an object tagged ball switches to the hit clip, and after it the figure goes
 * to writing.
 */
using UnityEngine;

public class ChinaControl : MonoBehaviour {
	enum State{
		Parado = 0,
		Caminhando = 1,
		Anotando = 2,
		Bolada = 3
	};
	public Vector3[] caminho;
	bool chegou = false;
	State chinaState;
	Transform thisTransform;
	int proximoPonto;
	int direcao;
	int ultimoPonto;
	bool running = false;
	public float speed;
	float timer = 0f;
	public Transform shadow;
	
	
	void Start () {
		animation["idle"].wrapMode = WrapMode.Loop;
		animation["idle"].layer = 1;
		animation["idle"].speed = 1f;
		
		animation["caminhada"].wrapMode = WrapMode.Loop;
		animation["caminhada"].layer = 1;
		animation["caminhada"].speed = 1f;
		
		animation["escrevendo"].wrapMode = WrapMode.Default;
		animation["escrevendo"].layer = 1;
		animation["escrevendo"].speed = 1f;
		
		animation["bolada"].wrapMode = WrapMode.Default;
		animation["bolada"].layer = 1;
		animation["bolada"].speed = 1f;
		
		
		// With fewer than two waypoints the method stops here, so running stays false and Update
		// never acts.
		if(caminho.Length < 2) return;
		
		thisTransform = transform;
		for(int i = 0; i < caminho.Length; i++){
			// Every waypoint is set to the starting height, so the walk stays level.
			caminho[i].y = thisTransform.position.y; 
		}
		
		// The walk starts at waypoint 1 heading toward index 2. With five points it goes 1, 2, 3,
		// 4 and then turns back.
		ultimoPonto = 1;
		// Com só dois pontos não há ponto 2: vai primeiro ao ponto 0 e volta.
		direcao = caminho.Length > 2 ? 1 : -1;
		proximoPonto = ultimoPonto + direcao;
		thisTransform.position = caminho[1];
        running = true;
		
	}
	
	void Update () {
		if(!running) return;
		
		switch(chinaState){
			case State.Parado:
				Parado();
				break;
			case State.Anotando:
				Anota();
				break;
			case State.Caminhando:
				Caminha();
				break;
			case State.Bolada:
				TomaChina();
				break;
		}
	}
	
	void Caminha(){ 
		animation.CrossFade("caminhada");
		//Se já chegou no ponto
		if(Distance2D(thisTransform.position, caminho[proximoPonto]) < 0.1f){

			// On arrival a roll of 71–100 goes to writing, 41–70 to idle, and 0–40 steps on. The
			// first two leave proximoPonto unchanged, so when walking resumes the figure is
			// already there and rolls again.
			int chance = Random.Range(0,101);
			if(chance > 70){
				chinaState = State.Anotando;
			}else if(chance > 40){
				chinaState = State.Parado;
			}else{
				// Reversing at either end before stepping keeps proximoPonto inside the array.
				// With two points it goes 1 to 0, flips at 0 to go to 1, then flips again at the
				// last index.
				if((proximoPonto == (caminho.Length-1)) ||
					(proximoPonto == 0)){
					direcao *= -1;
				}
				
				ultimoPonto = proximoPonto;
				proximoPonto += direcao;
			}
		}else{

			thisTransform.LookAt(caminho[proximoPonto]);
            // Moves along the segment from the last waypoint toward the next one at speed units
            // per second, rather than straight at the target.
            Vector3 direcao = caminho[proximoPonto] - caminho[ultimoPonto];           
            thisTransform.Translate(Vector3.Normalize(direcao) * speed * Time.deltaTime, Space.World);
			shadow.position = new Vector3(thisTransform.position.x - 0.463349f, -0.0074854f, thisTransform.position.z - 0.323239f);
			// Every 2.2 seconds spent walking between waypoints it rolls: above 60 it writes,
			// 31–60 it idles, and otherwise it keeps walking.
			if(timer > 2.2f){
				timer = 0f;
				int chance = Random.Range(0,101);
				if(chance > 60){
					chinaState = State.Anotando;
				}else if(chance > 30){
					chinaState = State.Parado;
				}
			}else{
				timer += Time.deltaTime;
			}
		}
		
	}
	
	void Anota(){
		animation.CrossFade("escrevendo");
		thisTransform.LookAt(new Vector3(0,thisTransform.position.y,0));
		// Writing ends only near the end of the clip and never during a replay. A roll above 53
		// goes to idle; otherwise it walks with a fresh timer.
		if(GameClass.inGameState != GameClass.InGameStates.Replay && animation["escrevendo"].normalizedTime > 0.9f){
			int chance = Random.Range(0, 101);
			if(chance > 53){
				chinaState = State.Parado;
			}else{
				timer = 0f;
				chinaState = State.Caminhando;
			}
		}
	}
	
	void Parado(){
		animation.CrossFade("idle");
		
		thisTransform.LookAt(new Vector3(0,thisTransform.position.y,0));
		// In each frame where normalizedTime is above 0.9, a roll above 65 goes to writing and
		// 36–65 goes to walking, except during a replay. Any other roll keeps it idle.
		if(animation["idle"].normalizedTime > 0.9f){
			int chance = Random.Range(0, 101);
			if(chance > 65){
				chinaState = State.Anotando;
			}else if (chance > 35 && GameClass.inGameState != GameClass.InGameStates.Replay){
				timer = 0f;
				chinaState = State.Caminhando;
			}
		}
	}
	
	void TomaChina(){
		animation.CrossFade("bolada");
			
		if(animation["bolada"].normalizedTime > 0.95f){
			chinaState = State.Anotando;
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "ball")
			chinaState = State.Bolada;
	}
	
	/// <summary>
	/// Distance that ignores y. For example, (0,5,0) to (3,0,4) gives 5.
	/// </summary>
	float Distance2D(Vector3 p1, Vector3 p2){
	
		float xDiff = p1.x - p2.x;
		float zDiff = p1.z - p2.z;
		float sqrSum = (xDiff * xDiff) + (zDiff * zDiff);
		return Mathf.Sqrt(sqrSum);
	}
}
