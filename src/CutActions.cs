/*
 * Plays one-off character cut actions on a legacy Animation component, picked by an integer index.
 * Start sets every clip to layer 2 at normal speed and gives each its wrap mode.
 * PlayStaticCutAction then raises the public playingAnimation flag and starts the coroutine for
 * that index. The defeat, lament and most point coroutines cross-fade a clip, wait a fixed time
 * and clear the flag, so callers can poll the flag to know when the action is over. Ponto2, Ponto4
 * and the victory routines first turn the object toward one fixed direction, at a rate scaled by
 * speed.
 */
using UnityEngine;
using System.Collections;

public class CutActions : MonoBehaviour {

	private string[] animations;
	private Transform thisTransform;
	
	/// <summary>
	/// Set true as soon as an action is requested and cleared by the coroutine when its wait ends;
	/// the four victory coroutines never clear it, so it stays true after them.
	/// </summary>
	public bool playingAnimation;
	/// <summary>
	/// Scales the turn in the rotating coroutines; at 0 the lerp factor is 0, so the object never
	/// turns and the turn loop only ends if it already faces within 10 degrees.
	/// </summary>
	public float speed;

	void Start () {
		// All clips share layer 2, so cross-fades among them blend within that layer over any
		// lower-layer clips. Loop clips repeat until another cross-fade replaces them,
		// ClampForever (the two defeat clips) holds the last frame, and Default defers to the
		// clip's own setting.
		animation["lamento1"].wrapMode = WrapMode.Loop;
		animation["lamento1"].layer = 2;
		animation["lamento1"].speed = 1;
		
		animation["lamento2"].wrapMode = WrapMode.Default;
		animation["lamento2"].layer = 2;
		animation["lamento2"].speed = 1;
		
		animation["lamento3"].wrapMode = WrapMode.Default;
		animation["lamento3"].layer = 2;
		animation["lamento3"].speed = 1;
		
		animation["ponto1"].wrapMode = WrapMode.Default;
		animation["ponto1"].layer = 2;
		animation["ponto1"].speed = 1;
		
		animation["ponto2"].wrapMode = WrapMode.Loop;
		animation["ponto2"].layer = 2;
		animation["ponto2"].speed = 1;
		
		animation["ponto3"].wrapMode = WrapMode.Default;
		animation["ponto3"].layer = 2;
		animation["ponto3"].speed = 1;
		
		animation["ponto4"].wrapMode = WrapMode.Loop;
		animation["ponto4"].layer = 2;
		animation["ponto4"].speed = 1;
		
		animation["vitoria1"].wrapMode = WrapMode.Loop;
		animation["vitoria1"].layer = 2;
		animation["vitoria1"].speed = 1;
		
		animation["vitoria2"].wrapMode = WrapMode.Loop;
		animation["vitoria2"].layer = 2;
		animation["vitoria2"].speed = 1;
		
		animation["vitoria3"].wrapMode = WrapMode.Loop;
		animation["vitoria3"].layer = 2;
		animation["vitoria3"].speed = 1;
		
		animation["vitoria4"].wrapMode = WrapMode.Loop;
		animation["vitoria4"].layer = 2;
		animation["vitoria4"].speed = 1;
		
		animation["boladaForte"].wrapMode = WrapMode.Default;
		animation["boladaForte"].layer = 2;
		animation["boladaForte"].speed = 1;
		
		animation["boladaFraca"].wrapMode = WrapMode.Default;
		animation["boladaFraca"].layer = 2;
		animation["boladaFraca"].speed = 1;
		
		animation["boladaMedia"].wrapMode = WrapMode.Default;
		animation["boladaMedia"].layer = 2;
		animation["boladaMedia"].speed = 1;
		
		animation["derrota1"].wrapMode = WrapMode.ClampForever;
		animation["derrota1"].layer = 2;
		animation["derrota1"].speed = 1;
		
		animation["derrota2"].wrapMode = WrapMode.ClampForever;
		animation["derrota2"].layer = 2;
		animation["derrota2"].speed = 1;
		
		thisTransform = transform;
		// Entry i names the clip played by case i of PlayStaticCutAction; the three bolada clips
		// set up above have no entry here.
		animations = new string[13];
		animations[0] = "derrota1";
		animations[1] = "derrota2";
		animations[2] = "lamento1";
		animations[3] = "lamento2";
		animations[4] = "lamento3";
		animations[5] = "ponto1";
		animations[6] = "ponto2";
		animations[7] = "ponto3";
		animations[8] = "ponto4";
		animations[9] = "vitoria1";
		animations[10] = "vitoria2";
		animations[11] = "vitoria3";
		animations[12] = "vitoria4";			
	}
	
	public void PlayStaticCutAction (int actionIndex) {
		playingAnimation = true;
		
		// Indices outside 0 to 12 match no case, so nothing starts and playingAnimation is left
		// true.
		switch(actionIndex){
		case 0: 
			StartCoroutine(Derrota1());
			break;
		case 1: 
			StartCoroutine(Derrota2());
			break;
		case 2: 
			StartCoroutine(Lamento1());
			break;
		case 3: 
			StartCoroutine(Lamento2());
			break;
		case 4: 
			StartCoroutine(Lamento3());
			break;
		case 5: 
			StartCoroutine(Ponto1());
			break;
		case 6: 
			StartCoroutine(Ponto2());
			break;
		case 7: 
			StartCoroutine(Ponto3());
			break;
		case 8: 
			StartCoroutine(Ponto4());
			break;
		case 9: 
			StartCoroutine(Vitoria1());
			break;
		case 10: 
			StartCoroutine(Vitoria2());
			break;
		case 11: 
			StartCoroutine(Vitoria3());
			break;
		case 12: 
			StartCoroutine(Vitoria4());
			break;			
		}
	}
	
	// Lista de animacoes

	IEnumerator Derrota1(){
		animation.CrossFade("derrota1");
		yield return new WaitForSeconds(2f);
		playingAnimation = false;	
	}
	
	IEnumerator Derrota2(){
		animation.CrossFade("derrota2");
		yield return new WaitForSeconds(2f);
		playingAnimation = false;	
	}
	
	IEnumerator Lamento1(){
		// Loop is forced for the 2-second wait, then set back to Default so the clip stops
		// repeating after the wait.
		animation["lamento1"].wrapMode = WrapMode.Loop;
		animation.CrossFade("lamento1");
		yield return new WaitForSeconds(2f);
		
		animation["lamento1"].wrapMode = WrapMode.Default;
		playingAnimation = false;	
	}
	
	IEnumerator Lamento2(){
		animation.CrossFade("lamento2");
		yield return new WaitForSeconds(1.5f);
		playingAnimation = false;	
	}
	
	IEnumerator Lamento3(){
		animation.CrossFade("lamento3");
		yield return new WaitForSeconds(1.5f);
		playingAnimation = false;	
	}
	
	IEnumerator Ponto1(){
		animation.CrossFade("ponto1");
		yield return new WaitForSeconds(1.5f);
		playingAnimation = false;	
	}
	
	IEnumerator Ponto2(){
		playingAnimation=true;
		Vector3 p = new Vector3(0,0,1);
		Quaternion q = transform.rotation;
		q = Quaternion.LookRotation(new Vector3(1,0,-0.6f));
		float time = 0f;
		bool ready=false;
		while(!ready){
			// Each frame covers the fraction speed*deltaTime/5 of the remaining rotation, so the
			// turn eases out: with speed 5 at 50 fps, t = 5*0.02/5 = 0.02, which is 2% of what is
			// left.
			thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, q, (speed*Time.deltaTime)/5);
			time+=Time.deltaTime;
			// Ends the turn once forward is within 10 degrees of q's forward direction, q applied
			// to (0,0,1).
			if(Vector3.Angle(thisTransform.forward, q*p)<10){
				ready=true;
			}
			yield return null;
		}
		// The cross-fade starts only after the turn loop exits, so the clip plays while facing the
		// target direction.
		animation.CrossFade("ponto2");
		yield return new WaitForSeconds(1.5f);
		playingAnimation = false;	
	}
	
	IEnumerator Ponto3(){
		animation.CrossFade("ponto3");
		yield return new WaitForSeconds(1.5f);
		playingAnimation = false;	
	}
	
	IEnumerator Ponto4(){
		playingAnimation = true;
		Vector3 p = new Vector3(0,0,1);
		Quaternion q = transform.rotation;
		q = Quaternion.LookRotation(new Vector3(1,0,-0.6f));
		float time = 0f;
		bool ready=false;
		while(!ready){
			// Same eased turn as Ponto2, toward the same fixed direction.
			thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, q, (speed*Time.deltaTime)/5);
			time+=Time.deltaTime;
			// Same 10-degree exit test as Ponto2; the loop yields one frame per pass until the
			// facing comes within it.
			if(Vector3.Angle(thisTransform.forward, q*p)<10){
				ready=true;
			}
			yield return null;
		}
		animation.CrossFade("ponto4");
		yield return new WaitForSeconds(1.5f);
		playingAnimation = false;	
	}
	
	IEnumerator Vitoria1(){
		playingAnimation = true;
		Vector3 p = new Vector3(0,0,1);
		Quaternion q = transform.rotation;
		q = Quaternion.LookRotation(new Vector3(1,0,-0.6f));
		float time = 0f;
		bool ready=false;
		while(!ready){
			thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, q, (speed*Time.deltaTime)/5);
			time+=Time.deltaTime;
			if(Vector3.Angle(thisTransform.forward, q*p)<10){
				ready=true;
			}
			yield return null;
		}
		// No wait or flag reset follows, so the looping victory clip keeps playing and
		// playingAnimation stays true until something else changes it.
		animation.CrossFade("vitoria1");		
	}
	
	IEnumerator Vitoria2(){
		playingAnimation = true;
		Vector3 p = new Vector3(0,0,1);
		Quaternion q = transform.rotation;
		q = Quaternion.LookRotation(new Vector3(1,0,-0.6f));
		float time = 0f;
		bool ready=false;
		while(!ready){
			thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, q, (speed*Time.deltaTime)/5);
			time+=Time.deltaTime;
			if(Vector3.Angle(thisTransform.forward, q*p)<10){
				ready=true;
			}
			yield return null;
		}
		// As in Vitoria1, the flag is left true once the loop clip starts.
		animation.CrossFade("vitoria2");		
	}
	
	IEnumerator Vitoria3(){
		playingAnimation = true;
		Vector3 p = new Vector3(0,0,1);
		Quaternion q = transform.rotation;
		q = Quaternion.LookRotation(new Vector3(1,0,-0.6f));
		float time = 0f;
		bool ready=false;
		while(!ready){
			thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, q, (speed*Time.deltaTime)/5);
			time+=Time.deltaTime;
			if(Vector3.Angle(thisTransform.forward, q*p)<10){
				ready=true;
			}
			yield return null;
		}
		// As in Vitoria1, the flag is left true once the loop clip starts.
		animation.CrossFade("vitoria3");		
	}
	
	IEnumerator Vitoria4(){
		playingAnimation = true;
		Vector3 p = new Vector3(0,0,1);
		Quaternion q = transform.rotation;
		q = Quaternion.LookRotation(new Vector3(1,0,-0.6f));
		float time = 0f;
		bool ready=false;
		while(!ready){
			thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, q, (speed*Time.deltaTime)/5);
			time+=Time.deltaTime;
			if(Vector3.Angle(thisTransform.forward, q*p)<10){
				ready=true;
			}
			yield return null;
		}
		// As in Vitoria1, the flag is left true once the loop clip starts.
		animation.CrossFade("vitoria4");	
	}
}
