using UnityEngine;
using System.Collections;

[RequireComponent(typeof (CharacterController))]
public class RENROFENController : MonoBehaviour 
{
	private short goX;
	private short goZ;
	
	 private string up;
	 private string down;
	 private string left;
	 private string right;
	 private string button1;
	 private string button2;
	 
	//numerador de jogadores da dupla---------------------------------------------

	//jogador: 0-1
	public bool ballUp;	//variavel que indica se a bola esta subida pra o jogador normal ou do pulo
	public int jogador;
	public bool b_Chegou;
	
	
	private bool isBallTarget;
	
	private int waitedTrigger;
	
	private PlayerCommunication communicator;
	
	//--------------------------------------------------------------------------
	
	//posicao do meio do player
	private Vector3 center;
	//vetor de movimento do personagem
	public Vector3 movement;
	//variavel para guardar um novo vetor, referente ao destino da bola
	public Vector3 ballDestiny;
	
	public float courtLimitP;
	
	public float courtLimitL;
		
	private Vector3 finalVector;
	//variavel booleana para informar se o jogador esta em dupla na hora do saque
	public  bool duplaSacando;
	
	//Atributos externos:---------------------------------------------------

	//variavel interna de controlle
	private InputControl Controls;
	//variavel de referencia para a camera
	private Transform movReference;
	
	public RENROFENBallManager ballManager;
	
	//transform da bola para olhar para ela
	public Transform ballTransform;
	
	//variavel booleana para poder ou nao se movimentar
	private bool canMove;
	//variavel booleana que indica se o jogador esta no ar
	public bool jumping;
	//variavel booleana para especificar se o jogador esta fazendo o saque
	public bool serving;
	//variavel booleana que indica se o jogador esta fazendo o peixinho
	public bool peixinho;
	private bool changeJumpHeigth;
	
	//variavel para informar se o cara que esta a ia em dupla
	public bool duplaIA;
	
	//transform do objeto atual
	private Transform thisTransform;
	//variavel para referenciar o script de olhar para o personagem
	private MonoBehaviour lookAtScript;
	
	public Transform handReference;
	
	public Transform playerMark;
	//variavel de seguranca para impedir q os botoes 1 e 2 sejam apertados ao mesmo tempo
	private bool free;
	//variavel booleana para informar se o player esta a direita ou a esquerda da quadra
	public bool rightSide;
	public bool isIA;
	public bool timeToAnimate;
	//variavel para o usuario setar a velocidade do jogador
	public float speed;
	public float jumpPower; //valor no eixo - y
	//var para setar a forca com que o player rebate na bola
	public float power;
	//variavel para setar a precisao com que o player rebate a bola
	public float precision;
	public float currentAngle;
	public bool playingReplay;
	
	private CharacterController characterController;
	public bool b_Go;
	public Vector3 target;
	
	//variavel que indica o quadrante atual do jogador
	public int Quadrante;
	
	public string idle;
	
	public GameObject targetObject;
	
	private RENROFENGameManager gameManager;
	
	public Replay replay;
	public bool recordReplay;

	public AudioClip[] playerSounds;
	
	private float timer;
	
	
	public int playerIndex;
	public float targetSpeed;
	
	private Vector3 armazenado;
	
	private string[] ar = new string[6];
	// Use this for initialization
	
	void Awake() 
	{
		communicator = new PlayerCommunication();
		duplaSacando = false;
	 //efetua o get no script de controle do jogador
		Controls = (InputControl) this.GetComponent("InputControl");
		
						//faz a configuração da animacoes do jogador------------------------------
						
						//correndo pra frente
						animation["forward"].wrapMode = WrapMode.Loop;
						// Layers: 1 for running and idle, 2 for ground hits and dives, 3 for
						// jumps, spikes and blocks. A higher layer overrides a lower one while it
						// plays.
						animation["forward"].layer = 1;
						animation["forward"].speed = 2;

						//esperando caso esteja com a bola-----------------------------
						animation["idle1"].wrapMode = WrapMode.Loop;
						animation["idle1"].layer = 1;
						animation["idle1"].speed = 0.5f;
						
						//esperando caso nao esteja com a bola------------------------------
						animation["idle2"].wrapMode = WrapMode.Loop;
						animation["idle2"].layer = 1;
						animation["idle2"].speed = 1;
						
						animation["idleSaque"].wrapMode = WrapMode.Loop;
						animation["idleSaque"].layer = 1;
						animation["idleSaque"].speed = 1;
						
						//andando pra tras
						animation["back"].wrapMode = WrapMode.Loop;
						animation["back"].layer = 1;
						animation["back"].speed = 2;
						
						//andando pra esquerda
						animation["left"].wrapMode = WrapMode.Loop;
						animation["left"].layer = 1;
						animation["left"].speed = 1;
						
						//andando pra direita		
						animation["right"].wrapMode = WrapMode.Loop;
						animation["right"].layer = 1;
						animation["right"].speed = 1.5f;
						
						//andando pra direta direita
						animation["rightWalk"].wrapMode = WrapMode.Loop;
						animation["rightWalk"].layer = 1;
						animation["rightWalk"].speed = 1.4f;
						
						//andando pra direita esquerda
						animation["leftWalk"].wrapMode = WrapMode.Loop;
						animation["leftWalk"].layer = 1;
						animation["leftWalk"].speed = 1.4f;
						
						//correndo pra frente direita	
						animation["forwardRight"].wrapMode = WrapMode.Loop;
						animation["forwardRight"].layer = 1;
						animation["forwardRight"].speed = 2;

						//correndo pra frente esquerda
						animation["forwardLeft"].wrapMode = WrapMode.Loop;
						animation["forwardLeft"].layer = 1;
						animation["forwardLeft"].speed = 2;

						//correndo pra tras direita
						animation["backRight"].wrapMode = WrapMode.Loop;
						animation["backRight"].layer = 1;
						animation["backRight"].speed = 2;	

						//correndo pra tras esquerda
						animation["backLeft"].wrapMode = WrapMode.Loop;
						animation["backLeft"].layer = 1;
						animation["backLeft"].speed = 2;	
						
						//esperar pra rebater a bola
						animation["walk"].wrapMode = WrapMode.Loop;
						animation["walk"].layer = 2;
						animation["walk"].speed = 1;
						
						//peixinho da frente para o lado 												
						animation["frontSidePeixinho"].wrapMode = WrapMode.Default;
						animation["frontSidePeixinho"].layer = 2;
						animation["frontSidePeixinho"].speed = 2.5f;
						
						//peixinho para a direita 
						animation["rightSidePeixinho"].wrapMode = WrapMode.Default;
						animation["rightSidePeixinho"].layer = 2;
						animation["rightSidePeixinho"].speed = 3;
						
						//peixinho para a esquerda
						animation["leftSidePeixinho"].wrapMode = WrapMode.Default;
						animation["leftSidePeixinho"].layer = 2;
						animation["leftSidePeixinho"].speed =3;
	
						//rebatida da bola quando ela esta viajando------------------------
						animation["levantaBolaNormal"].wrapMode = WrapMode.Default;
						animation["levantaBolaNormal"].layer = 2;
						animation["levantaBolaNormal"].speed = 3;
						
						//rebatida da bola quando não esta viajando
						animation["levantaBolaViagem"].wrapMode = WrapMode.Default;
						animation["levantaBolaViagem"].layer = 2;
						animation["levantaBolaViagem"].speed = 1;
						
						//toque
						animation["toque"].wrapMode = WrapMode.Default;
						animation["toque"].layer = 2;
						animation["toque"].speed = 2.4f;
						
						//manchete
						animation["manchete"].wrapMode = WrapMode.Default;
						animation["manchete"].layer = 2;
						animation["manchete"].speed = 1.6f;
						
						//saque
						animation["saque"].wrapMode = WrapMode.Default;
						animation["saque"].layer = 2;
						animation["saque"].speed = 1;
						
						//pulo------------------------------------------------------------
						animation["pulo"].wrapMode = WrapMode.ClampForever;
						animation["pulo"].layer = 3;
						animation["pulo"].speed = 1.5f;
						
						animation["caindo"].wrapMode = WrapMode.Default;
						animation["caindo"].layer = 3;
						animation["caindo"].speed = 1;
						
						//cortada
						animation["cortada"].wrapMode = WrapMode.ClampForever;
						animation["cortada"].layer = 3;
						animation["cortada"].speed =4.5f;
						
						//largadinha
						animation["largadinha"].wrapMode = WrapMode.Default;
						animation["largadinha"].layer = 3;
						animation["largadinha"].speed = 3;
						
						//bloqueio
						animation["bloqueio"].wrapMode = WrapMode.Default;
						animation["bloqueio"].layer = 3;
						animation["bloqueio"].speed = 1.5f;
						
						//---------------------------------------------------------------------------
	
	}
	
	// Inicializa um jogador controlado pela IA
	public void Initialize(Transform reference, bool rightSide, int team, int id, Transform ball)
	{
		thisTransform = transform;
		characterController = (CharacterController) GetComponent("CharacterController");
		// o jogador já é filho do gerenciador do jogo
		gameManager = (RENROFENGameManager) thisTransform.parent.GetComponent("RENROFENGameManager");
		movReference = reference;
		this.rightSide = rightSide;
		isIA = true;
		ballTransform = ball;
		communicator.team = team;
		communicator.id = id;
		communicator.jogador = jogador;
		communicator.precision = precision;
		waitedTrigger = -1;
		replay = new Replay(gameObject, 3.0f);
		replay.limited = true;
		recordReplay = true;
		SetFreeValue(true);
		SetCanMoveValue(true);
	}
	
	// Inicializa um jogador humano: group é o número do jogador humano (1, 2...)
	public void Initialize(Transform reference, string[] inputNames, bool rightSide, int team, int id, Transform ball, int group)
	{
		Initialize(reference, rightSide, team, id, ball);
		isIA = false;
		Controls.Initialize(GameClass.gameMode == 1 ? 1 : 2, group, true, 0.5f);
	}
	
	// Troca de quadra
	public void Initialize(bool rightSide)
	{
		this.rightSide = rightSide;
	}
	
	//	Terminar o replay	
	public void StopReplay ()	{
		replay.StopReplay ();
		playingReplay = false;
		// O ponto acabou: um toque esperado que não veio desiste e não pega o sinal do saque.
		waitedTrigger = -1;
		animation.Stop ();
		animation.CrossFade("caindo",0.001f);
	}
	
	// Pegar qual animacao toca no momento
	string AnimPlaying()	{
		if(animation.IsPlaying("pulo"))	{
			return "pulo";	
		}
		
		if(animation.IsPlaying("cortada"))
		{
			return "cortada";	
		}
		
		if(animation.IsPlaying("caindo"))
		{
			return "caindo";	
		}
				

		
		if(animation.IsPlaying("levantaBolaNormal"))
		{
			return "levantaBolaNormal";	
		}
		if(animation.IsPlaying("lamento1"))
		{
			return "lamento1";	
		}
		if(animation.IsPlaying("lamento2"))
		{
			return "lamento2";	
		}
		
		if(animation.IsPlaying("lamento3"))
		{
			return "lamento3";	
		}
		
		if(animation.IsPlaying("ponto1"))
		{
			return "ponto1";	
		}
		
		if(animation.IsPlaying("ponto2"))
		{
			return "ponto2";	
		}
		
		if(animation.IsPlaying("ponto3"))
		{
			return "ponto3";	
		}
		
		if(animation.IsPlaying("ponto4"))
		{
			return "ponto4";	
		}
		
		if(animation.IsPlaying("vitoria1"))
		{
			return "vitoria1";	
		}
		
		if(animation.IsPlaying("vitoria2"))
		{
			return "vitoria2";	
		}
		
		if(animation.IsPlaying("vitoria3"))
		{
			return "vitoria3";	
		}
		
		if(animation.IsPlaying("vitoria4"))
		{
			return "vitoria4";	
		}
		
		if(animation.IsPlaying("derrota1"))
		{
			return "derrota1";	
		}
		
		if(animation.IsPlaying("derrota2"))
		{
			return "derrota2";	
		}

		
		if(animation.IsPlaying("levantaBolaViagem"))
		{
			return "levantaBolaViagem";	
		}
		if(animation.IsPlaying("toque"))
		{
			return "toque";	
		}
		if(animation.IsPlaying("manchete"))
		{
			return "manchete";	
		}
		if(animation.IsPlaying("saque"))
		{
			return "saque";	
		}
		if(animation.IsPlaying("bloqueio"))
		{
			return "bloqueio";	
		}
		if(animation.IsPlaying("largadinha"))
		{
			return "largadinha";	
		}
			
				
		if(animation.IsPlaying("frontSidePeixinho"))
		{
			return "frontSidePeixinho";	
		}
		if(animation.IsPlaying("rightSidePeixinho"))
		{
			return "rightSidePeixinho";	
		}
		if(animation.IsPlaying("leftSidePeixinho"))
		{
			return "leftSidePeixinho";	
		}
		
		if(animation.IsPlaying("forward"))
		{
			return "forward";	
		}
		if(animation.IsPlaying("back"))
		{
			return "back";	
		}
		if(animation.IsPlaying("left"))
		{
			return "left";	
		}
		if(animation.IsPlaying("right"))
		{
			return "right";	
		}
		if(animation.IsPlaying("forwardRight"))
		{
			return "forwardRight";	
		}
		if(animation.IsPlaying("forwardLeft"))
		{
			return "forwardLeft";	
		}
		if(animation.IsPlaying("backRight"))
		{
			return "backRight";	
		}
		if(animation.IsPlaying("backLeft"))
		{
			return "backLeft";	
		}
		if(animation.IsPlaying("walk"))
		{
			return "walk";	
		}
		if(animation.IsPlaying("rightWalk"))
		{
			return "rightWalk";	
		}
		if(animation.IsPlaying("leftWalk"))
		{
			return "leftWalk";	
		}
		if(animation.IsPlaying("idle1"))
		{
			return "idle1";	
		}
		if(animation.IsPlaying("idle2"))
		{
			return "idle2";	
		}
		if(animation.IsPlaying("idleSaque"))
		{
			return "idleSaque";
		}
		return "none";
	}
	
	
	void Update()
	{
		//grava ou executa replays
		if (playingReplay == false && recordReplay == true) {
			string anim = AnimPlaying ();
			BehaviourState state = new BehaviourState(thisTransform.position, thisTransform.rotation, anim, animation [anim].time);
			replay.Record (state);
		}
		else if (playingReplay == true) {
			// During playback the walk clip plays once instead of looping, and replay.Play drives
			// the transform.
			animation["walk"].wrapMode = WrapMode.Default;
				replay.Play ();
		}
		
		// Outside the Stoped state the idle is always idle2. While Stoped, the server shows
		// idleSaque, jogador 1 uses idle2 and the other player uses idle1.
		if(GameClass.inGameState != GameClass.InGameStates.Stoped){
			idle = "idle2";
		}else{
			if(serving){
				idle = "idleSaque";
			}else{
				if(jogador==1)
					idle = "idle2";
				else
					idle = "idle1";
			}
		}
			
		if(idle == "idleSaque"){
		 	animation.CrossFade(idle);
		}
		
		//Identifica em qual quadrande o jogador esta
		Vector3 position = thisTransform.position;
		
		// Quadrants as seen from each side: 1 and 2 within 4 units of the net, 3 and 4 farther
		// back. Odd numbers have z >= 0 and even numbers z < 0. Example: a right-side player at
		// (5, 0, -1) is in quadrant 4.
		if(rightSide){
			if(position.x < 4)
			{
				if(position.z >= 0){
					Quadrante = 1;
				}else{
					Quadrante = 2;
				}
			}
			else
			{
				if(position.z >= 0){
					Quadrante = 3;
				}else{
					Quadrante = 4;	
				}
			}
		}
		else{
			
			if(position.x > -4)
			{	
				if(position.z >= 0){
					Quadrante = 1;
				}else{
					Quadrante = 2;
				}
			}
			else
			{
				if(position.z >= 0){
					Quadrante = 3;
				}else{
					Quadrante = 4;	
				}
			}	
		}
		
		// Action 13 is sent only when the quadrant changes, not every frame.
		if(Quadrante != communicator.quadrante){
			communicator.quadrante = Quadrante;
			communicator.action = 13;
			SendMessageUpwards("Char", communicator);
		}
		
		//verifica se eh o humano que esta jogando
		if(!isIA){
			// Keeps the player marker on the ground under the human player.
			playerMark.position = new Vector3(thisTransform.position.x, -0.18f, thisTransform.position.z);
			playerMark.rotation = thisTransform.rotation;
			
			//caso o jogador nao esteja no ar ou reproduzindo replay
			if(!playingReplay && !jumping){
				if(GameClass.inGameState == GameClass.InGameStates.InPlay || GameClass.inGameState == GameClass.InGameStates.Stoped){
					//faz a rotacao da camera para ficar de frente para a bola ou de frente para o adversario
					if(!serving){
						if(canMove){
							movement = Move();
							if(movement.x != 0 || movement.z != 0) {
								// Turns toward the direction of movement. When standing still, it
								// turns toward the ball during play, or toward a point in front of
								// the other half while Stoped.
								thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation,Quaternion.LookRotation(new Vector3(movement.x,0,movement.z)),5*Time.deltaTime);
							}else{
								if(!peixinho){
									if(GameClass.inGameState != GameClass.InGameStates.Stoped){
										thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation,Quaternion.LookRotation(new Vector3(ballTransform.position.x - thisTransform.position.x,0,ballTransform.position.z - thisTransform.position.z)),5*Time.deltaTime);
									}else{
										thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation,Quaternion.LookRotation(new Vector3(-2*thisTransform.position.x,0,-thisTransform.position.z)),5*Time.deltaTime);
									}
								}
							}
						}
					}else{
						// While serving, movement is 60% and only along z, so the server slides
						// along the baseline.
						movement = Move()*0.6f;
						movement.x = 0f;
						if(movement.z>0.1f){
							if(rightSide){
								animation.CrossFade("rightWalk");
							}else{
								animation.CrossFade("leftWalk");
							}
						}else{
							if(movement.z<-0.1f){
								if(rightSide){
									animation.CrossFade("leftWalk");
								}else{
									animation.CrossFade("rightWalk");
								}
							}else{
								animation.CrossFade("idleSaque");
							}
						}
					}
				}
			}
			//faz a movimentacao da camera com os botoes do controlador
			//ela eh somente atualizada caso o jogo nao esteja reproduzindo um replay

			HandleInputs();
			ballDestiny = MoveTarget(movement);
		}
		//movimentacao da camera com i.a-------------------------------------------------------------------------------------------
		else{
			//se o jogador esta no ar(pulando) ou reproduzindo um replay entao ele nao pode se movimentar.
			if(canMove && !playingReplay && !jumping){
				if(GameClass.inGameState == GameClass.InGameStates.InPlay || GameClass.inGameState == GameClass.InGameStates.Stoped){
					checkPosition();
					movement = IAMove();
					if(movement.x != 0 || movement.z != 0) {
						thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation,Quaternion.LookRotation(new Vector3(movement.x,thisTransform.position.y,movement.z)),5*Time.deltaTime);
					}
					else{
						if(!duplaSacando){
							thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation,Quaternion.LookRotation(new Vector3(ballTransform.position.x - thisTransform.position.x,0,ballTransform.position.z - thisTransform.position.z)),5*Time.deltaTime);
						}else{
							thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation,Quaternion.LookRotation(new Vector3(-2*thisTransform.position.x,0,-thisTransform.position.z)),5*Time.deltaTime);
						}
					}
				}
			}
		}
		
		if(!playingReplay){
			ApplyGravity();
		}
		
		// Cancels movement when a wall tagged Paredes is less than 0.6 ahead in the direction of
		// movement.
		if(Time.time>timer){
		Vector3 position1 = thisTransform.position;
		
		Vector3 direction = new Vector3(movement.x,0,movement.z);
		RaycastHit hit;
			if(Physics.Raycast(position1,direction,out hit)){
				if(hit.distance < 0.6f){
					if(hit.collider.tag == "Paredes"){
						movement = Vector3.zero;
					}
				}
			}
		}
		//checa se deve aplicar a movimentacao sobre o personagem
		if(!jumping && !playingReplay) {
			// Movement is applied during play, or at any time during a dive. While ballUp is set
			// the player cannot move sideways, but gravity still applies.
			if(peixinho || (GameClass.inGameState != GameClass.InGameStates.Stoped && GameClass.inGameState != GameClass.InGameStates.Victory && GameClass.inGameState != GameClass.InGameStates.Defeat)) {
				if(!ballUp){
					characterController.Move(movement * Time.deltaTime);
				}else{
					movement.x = 0;
					movement.z = 0;
					characterController.Move(movement * Time.deltaTime);
					}
				}
			
			
			if(!serving){
				animation.CrossFade(AnimationSelect());
			}
			// Keeps the footstep pitch only while moving diagonally on a run clip. Otherwise the
			// footstep clip is stopped.
			if((movement.x != 0 && movement.z != 0) && ((animation.IsPlaying("forward")) || (animation.IsPlaying("back")) || (animation.IsPlaying("left")) || (animation.IsPlaying("right"))))
			{
				audio.pitch = 1;
			}
			else
			{
				if(audio.clip == playerSounds[0])
					audio.Stop();
			}
		}else if(!playingReplay){
			if(peixinho || (GameClass.inGameState != GameClass.InGameStates.Stoped && GameClass.inGameState != GameClass.InGameStates.Victory && GameClass.inGameState != GameClass.InGameStates.Defeat)) {
				if(!ballUp){
					characterController.Move(movement * Time.deltaTime);
				}else{
					movement.x = 0;
					movement.z = 0;
					characterController.Move(movement * Time.deltaTime);
					}
				}
			animation.CrossFade(AnimationSelect());
		}
	}
	
	//bota os valores nas variaveis goX e goZ para que o player ande em direcao a um ponto ou no sentido da bola---
	
	public void Action(int whatAction, Vector3 ballPosition, Vector3 duplaPos)
	{
		// Action codes: 0 toque, 1 manchete, 2 jump (ignored in the air), 3 spike, 4 serve, 5
		// block, 6 go to the ball, 7 go to a position, 14 dive, 18 drop shot.
		switch(whatAction){
		case 0:
			StartCoroutine(Toque(ballPosition,duplaPos));
			break;
		case 1:
			StartCoroutine(Manchete(ballPosition,duplaPos));
			break;
		case 2:
			if(!jumping){
				StartCoroutine(Pulo(ballPosition));
			}
			break;
		case 3:
			StartCoroutine(Cortada());
			break;
		case 4:
			StartCoroutine(Saque(ballPosition));
			break;
		case 5:
			StartCoroutine(Bloqueio(ballPosition));
			break;
		case 7:
			dontGo(ballPosition);
			break;
		case 6:
			go(ballPosition, false);
			break;
		case 14:
			StartCoroutine(Peixinho(ballPosition));
			break;
		case 18:
			StartCoroutine(Largadinha(ballPosition));
			break;
		}
	}
	
	public void PlayerAnimate(int animationIndex)
	{
		switch(animationIndex)
		{
		case 0://toque
			StartCoroutine(PlayerToque(false, Vector3.zero));
			break;
		case 1://manchete
			StartCoroutine(PlayerManchete(false, Vector3.zero));
			break;
		case 2://pulo
			StartCoroutine(PlayerPulo());
			break;
		case 3://cortada
			StartCoroutine(PlayerCortada());
			break;
		case 5://bloqueio
			StartCoroutine(PlayerBloqueio());
			break;
		case 18://largadinha
			StartCoroutine(PlayerLargadinha());
			break;
		case 15:
			StartCoroutine(PlayerCortadaChao());
			break;
		case 16:
			break;
		case 17:
			break;
		}
	}

	public void PlayerAnimate(int animationIndex, Vector3 duplaPos)
	{
		switch(animationIndex)
		{
		case 0:
			StartCoroutine(PlayerToque(true, duplaPos));
			break;
		case 1:
			StartCoroutine(PlayerManchete(true, duplaPos));
			break;
		case 14:
			StartCoroutine(PlayerPeixinho(duplaPos));
			break;
		}
	}
	
	IEnumerator PlayerCortadaChao() 
	{ 
		SetFreeValue(false);
		SetCanMoveValue(false);
		
		// Each action arms the trigger it expects. PlayerTriggered reports only that one, and -1
		// means none.
		waitedTrigger = 3;
		movement = Vector3.zero;
		if(jumping){
			animation.CrossFade("cortada",0.15f);
		}else{
		animation.CrossFade("saque");
		yield return true;
		}
	
		while(animation.IsPlaying("cortada") || animation.IsPlaying("saque")) {
		
			yield return true;
			
		}
		
		waitedTrigger = -1;
		
		if(!jumping){
			SetFreeValue(true);
			SetCanMoveValue(true);
		}
	}
	
	IEnumerator PlayerBloqueio() 
	{ 
		SetFreeValue(false);
		SetCanMoveValue(false);
		
		waitedTrigger = 5;
		movement = Vector3.zero;
		animation.CrossFade("bloqueio",0.15f);
		yield return true;	
	
		while(animation.IsPlaying("bloqueio")) {
		
			yield return true;
			
		}
		
		waitedTrigger = -1;
		
		SetFreeValue(true);
		SetCanMoveValue(true);
	}
	
	IEnumerator PlayerPeixinho(Vector3 ballPosition)
	{
							
		SetFreeValue(false);
		SetCanMoveValue(false);
		
		waitedTrigger = 14;
		peixinho = true;
		Vector3 peixinhoPoint = ballManager.ball.finalPoint;
		
		movement = Vector3.zero;
		
		thisTransform.LookAt(new Vector3(peixinhoPoint.x, thisTransform.position.y, peixinhoPoint.z));
		
		if(ObjectRelativeAngulation(peixinhoPoint) < 60)
		{
			animation.CrossFade("frontSidePeixinho");
			thisTransform.LookAt(new Vector3(ballTransform.position.x, thisTransform.position.y, ballTransform.position.z));
			
			while(animation["frontSidePeixinho"].normalizedTime < 0.8f &&
				Get2dDistance(peixinhoPoint, thisTransform.position) > 0.4f)
			{
				if(Get2dDistance(peixinhoPoint, thisTransform.position) > 0.6f)
				{
					thisTransform.LookAt(new Vector3(peixinhoPoint.x, thisTransform.position.y, peixinhoPoint.z));
					movement =  thisTransform.TransformDirection(Vector3.forward) * speed * 1.8f;
				}
				else
				{
					peixinhoPoint += Vector3.Normalize(movement) * 0.3f;
					
					if(rightSide){
						if(peixinhoPoint.x < 0.5f) {
							peixinhoPoint.x = 0.5f;
						}
					}
					else{
						if(peixinhoPoint.x > -0.5f) {
							peixinhoPoint.x = -0.5f;
						}	
					}
				}
				
				yield return true;
			}
			
			movement = Vector3.zero;
	
		}
		else if(ObjectRelativeAngulation(peixinhoPoint) < 225)
		{
			if(thisTransform.InverseTransformPoint(peixinhoPoint).x > 0) 
			{
				//--right---
				animation.CrossFade("rightSidePeixinho");
				while(animation["rightSidePeixinho"].time < animation["rightSidePeixinho"].length * 0.25f)
				{
					movement = thisTransform.TransformDirection(Vector3.right) * speed * 0.5f;
					yield return true;
				}
			}
			else 
			{
				//--left---
				animation.CrossFade("leftSidePeixinho");
				while(animation["leftSidePeixinho"].time < animation["leftSidePeixinho"].length * 0.25f)
				{
					movement = thisTransform.TransformDirection(Vector3.left) * speed * 0.5f;
					yield return true;
				}
			}	
		}
		else
		{
			
			//--back---
			float i = 0;
			
			while(i < 1)
			{
				movement = thisTransform.TransformDirection(-Vector3.forward) * speed;
				i += Time.deltaTime; 
				yield return true;
			}		
		}
		
		while(animation.IsPlaying("rightSidePeixinho") || animation.IsPlaying("leftSidePeixinho") || animation.IsPlaying("frontSidePeixinho"))
		{
			yield return true;
		}
		
		SetFreeValue(true);
		SetCanMoveValue(true);
		peixinho = false;
		
		waitedTrigger = -1;
	}
	
	IEnumerator PlayerCortada() 
	{ 
		SetFreeValue(false);
		SetCanMoveValue(false);
		
		waitedTrigger = 3;
		movement = Vector3.zero;
		if(jumping){
			animation.CrossFade("cortada",0.15f);
		}else{
		animation.CrossFade("saque");
		yield return true;
		}
	
		while(animation.IsPlaying("cortada") || animation.IsPlaying("saque")) {
		
			// Past 65% of the spike the trigger is disarmed, so a late contact is not reported.
			if(animation["cortada"].normalizedTime > 0.65f){
				waitedTrigger = -1;
			}
			yield return true;
			
		}
		
		if(!jumping){
			SetFreeValue(true);
			SetCanMoveValue(true);
		}
	}
	
	IEnumerator AjusteToque(Vector3 PosicaoDaDupla)
	{
		while(animation.IsPlaying("toque"))
		{
			yield return true;	
		}			
	}
	
	IEnumerator PlayerToque(bool olharDupla, Vector3 duplaPos) 
	{ 
		// Waits for timeToAnimate, which the toque trigger meeting the ball brings. Without the
		// signal, the wait gives up once its trigger is no longer armed (another action, or the end
		// of the point). When duplaPos.y is below 1, the player turns toward the partner while the
		// animation plays.
		waitedTrigger = 0;
		while(timeToAnimate == false && waitedTrigger == 0){
			yield return true;
		}
		if(!timeToAnimate) yield break;
		timeToAnimate = false;
		animation.CrossFade("toque", 0.15f);
		StartCoroutine(AjusteToque(duplaPos));
		
		
		while(animation.IsPlaying("toque")) {
			if(duplaPos.y < 1){
				Vector3 finalPosition = new Vector3(duplaPos.x - thisTransform.position.x, thisTransform.position.y, duplaPos.z - thisTransform.position.z);
				thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, Quaternion.LookRotation(finalPosition), 0.2f);
			}
			yield return true;
		}
		waitedTrigger = -1;
	}
	
	
	
	
	IEnumerator PlayerLargadinha()
	{
		SetCanMoveValue(false);
		SetFreeValue(false);
		waitedTrigger = 3;
		movement = Vector3.zero;
		
		SetFreeValue(false);
		animation.CrossFade("largadinha", 0.1f);
		
		while(animation.IsPlaying("largadinha")) {
			
			if(animation["largadinha"].normalizedTime > 0.8f){
				waitedTrigger = -1;
			}
			yield return true;
						
		}
		
		waitedTrigger = -1;
		
		if(!jumping){
			SetCanMoveValue(true);
			SetFreeValue(true);
			SetTimeToAnimateValue(false);
		}
	}
	
		IEnumerator AjusteManchete(Vector3 PosicaoDaDupla)
	{
		while(animation.IsPlaying("manchete"))
		{
			
			yield return true;	
		}
	}
	
	IEnumerator PlayerManchete(bool olharDupla, Vector3 duplaPos) 
	{ 
		waitedTrigger = 1;
		while(timeToAnimate == false && waitedTrigger == 1){
				yield return true;
			}
		if(!timeToAnimate) yield break;
		
		animation.CrossFade("manchete", 0.15f);
		StartCoroutine(AjusteManchete(duplaPos));
		
		
		while(animation.IsPlaying("manchete")) {
			if(duplaPos.y < 1){
				Vector3 finalPosition = new Vector3(duplaPos.x - thisTransform.position.x, thisTransform.position.y, duplaPos.z - thisTransform.position.z);
				thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, Quaternion.LookRotation(finalPosition), 0.2f);
			}
			
			yield return true;
		}
		waitedTrigger = -1;
	}
	
	IEnumerator PlayerPulo() 
	{ 
		b_Go = false;
		
		// Random.Range(0,15) gives 0 to 14, so each of the three grunt clips comes up with the
		// same one-in-three chance.
		int randomSound = Random.Range(0,15);
		
		if(randomSound<5)
		{
            audio.clip = playerSounds[1];
        }	
		else if(randomSound<10)
		{
            audio.clip = playerSounds[2];
        }		
		else
		{
            audio.clip = playerSounds[3];
        }

		audio.Play();
		
		animation["pulo"].time = 0;
		
		//seta variavel do jogador para nao poder se mover no ar
		SetCanMoveValue(false);
		SetJumpingValue(true);
		//coroutine para olhar a criatura para frente
		StartCoroutine(LookAtFront()); 
			
		//zera o vetor de movimento do personagem
		movement = Vector3.zero;
		
		//variavel para setar o angulo atual no pulo
		currentAngle = 0;	
		
		//variavel para ajustar a velocidade da subida e descida do pulo
		float anguloVariation = 3.5f;
				
		//atribuicao a animacao de pulo
		animation.CrossFade("pulo", 0.1f);
		
			
		// Waits for 20% of the jump clip, the crouch, before the body leaves the ground.
		yield return new WaitForSeconds(animation["pulo"].length * 0.20f);
			
			
		//loop que indica quando o player chegou ao fim do pulo
		while(currentAngle < 3.14) {
			//faz a movimentacao			
			float positionX = thisTransform.position.x;
			float positionZ = thisTransform.position.z;
			float positionY;
			if(changeJumpHeigth){
				positionY = Mathf.Sin(currentAngle) * 2.5f;
			}
			else{
				positionY = Mathf.Sin(currentAngle) * 1.5f;
			}
			
			//verificação para não cair no último momento da subida
			if(currentAngle >= 2){
				animation.CrossFade("caindo", 0.15f);		
			}
			
			thisTransform.position = new Vector3(positionX, positionY, positionZ);
			
			//aumenta a variacao do angulo
			currentAngle += anguloVariation * Time.deltaTime;
			
			yield return true;
		}
		
		// Sets the resting height after landing. Vertical position was written directly during the
		// arc instead of through the character controller.
		thisTransform.position = new Vector3(thisTransform.position.x, -0.12f, thisTransform.position.z);
		
		//volta a forca para baixo
		SetFreeValue(false);
		serving = false;
		
		while(animation.IsPlaying("pulo") || animation.IsPlaying("caindo")) 
		{
			yield return true;	
			
		}
		
		//finaliza o pulo
		SetJumpingValue(false);
		SetFreeValue(true);
		SetCanMoveValue(true);	
		
	}
	
	public void LookAtBall(bool lookAtBall)
	{
		if(lookAtBall)
		{
			lookAtScript.enabled = true;
		}
		else
		{
			StartCoroutine(LookAtFront());
		}
	}
	
	public IEnumerator LookAtFront()
	{
		if(rightSide)
		{
			// Turns 30% of the way each frame until within 5 degrees of facing the net, then snaps
			// exactly onto it. Right-side players face -x and left-side players +x.
			while(Vector3.Angle(thisTransform.TransformDirection(Vector3.forward), Vector3.left) > 5)
			{
				thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, Quaternion.LookRotation(Vector3.left), 0.3f);
                yield return true;
			}
			thisTransform.rotation = Quaternion.LookRotation(Vector3.left);
		}
		else
		{
			while(Vector3.Angle(thisTransform.TransformDirection(Vector3.forward), Vector3.right) > 5)
			{
				thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, Quaternion.LookRotation(Vector3.right), 0.3f);
                yield return true;
			}	
			thisTransform.rotation = Quaternion.LookRotation(Vector3.right);
		}
	}
	
	IEnumerator Largadinha(Vector3 pos)
	{
		b_Go = false;
		
		SetCanMoveValue(false);
		SetFreeValue(false);
		waitedTrigger = 3;
		movement = Vector3.zero;
		SetFreeValue(false);
		while(!timeToAnimate)
		{
			yield return true;	
		}	
		timeToAnimate = false;
			
		animation.CrossFade("largadinha", 0.1f);
		
		while(animation.IsPlaying("largadinha")) 
		{
			
			yield return true;	
			
		}
		
		waitedTrigger = -1;
		
		if(!jumping){
			SetCanMoveValue(true);
			SetFreeValue(true);
			SetTimeToAnimateValue(false);
		}
	}
	
	IEnumerator Bloqueio(Vector3 ballPosition)
	{
		b_Go = false;	
		SetCanMoveValue(false);
		
		SetFreeValue(false);		
		
		waitedTrigger = 5;
		movement = Vector3.zero;
		
		SetFreeValue(false);
		
		Vector3 ballDirection = new Vector3(ballPosition.x - thisTransform.position.x, 0, ballPosition.z - thisTransform.position.z);
		
		animation.CrossFade("bloqueio", 0.2f);
		
		thisTransform.rotation = Quaternion.LookRotation(ballDirection);
		float goZ;
		float goX;
		Vector3 finalPosition = thisTransform.position;
		
		// Holds the block 0.7 in x from the ball. Each frame movement is set to a unit step toward
		// that spot, and height is held at 0.12.
		finalPosition.x = ballPosition.x - 0.7f;
		while(animation.IsPlaying("bloqueio")) 
		{	
			// Step per axis: 1 when more than 0.2 behind the spot, -1 when more than 0.2 past it,
			// otherwise 0.
			if(finalPosition.z - thisTransform.position.z > 0.2 && finalPosition.z - thisTransform.position.z > -0.2){
				goZ = 1;
			}else if(finalPosition.z - thisTransform.position.z > 0.2){
				goZ = 1;
			}else if(finalPosition.z - thisTransform.position.z < -0.2){
				goZ = -1;
			}else{
				goZ = 0;
			}
			if(finalPosition.x - thisTransform.position.x > 0.2 && finalPosition.x - thisTransform.position.x > -0.2){
				goX = 1;
			}else if(finalPosition.x - thisTransform.position.x > 0.2){
				goX = 1;
			}else if(finalPosition.x - thisTransform.position.x < -0.2){
				goX = -1;
			}else{
				goX = 0;
			}
			
			movement = new Vector3(goX, 0, goZ);
			thisTransform.position = new Vector3(thisTransform.position.x, 0.12f, thisTransform.position.z);
			yield return true;	
			// After each frame the body turns back toward the net direction for its side.
			if(rightSide){
				thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, Quaternion.LookRotation(Vector3.left), 0.3f);
			}else{
				thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, Quaternion.LookRotation(Vector3.right), 0.3f);
			}
		}
		
		movement = Vector3.zero;
		
		waitedTrigger = -1;
		
		if(!jumping){
			SetCanMoveValue(true);
			SetFreeValue(true);
			SetTimeToAnimateValue(false);
		}
	}
	
	IEnumerator PressSpecificButton(int buttonId, Vector3 ballTarget)
	{
		// The button press is sent 0.95 s later, so the action lands after the approach.
		yield return new WaitForSeconds(0.95f);
			communicator.action = buttonId;
			communicator.destino = ballTarget;
			SendMessageUpwards("Char", communicator);
	}
	
	IEnumerator Saque(Vector3 saquePoint) 
	{
		b_Go = false;
		SetFreeValue(false);
		SetCanMoveValue(false);
		
		movement = Vector3.zero;
		
		// A y of exactly 1 is used as a flag to face the front first. A y below 1 turns the player
		// toward the given x,z while the animation plays.
		if(saquePoint.y == 1){
			StartCoroutine(LookAtFront());
		}
		
		SetFreeValue(false);
		
		// Com a bola na mão, o humano saca pelos botões (HandleInputs manda para Char) e a IA aperta
		// sozinha um saque normal para a quadra adversária.
		serving = true;
		ballUp = true;
		changeJumpHeigth = true;
		SetTimeToAnimateValue(false);
		SetFreeValue(!isIA);
		if(isIA){
			StartCoroutine(PressSpecificButton(1, PlaceToShoot(Random.Range(1, 5), Random.Range(1, 5), GameClass.gameDifficulty)));
		}
		
		// SacarDeNovo tira o ballUp: este saque acabou e o próximo começa outro.
		while(!timeToAnimate && ballUp)
		{	
			yield return true;	
		}	
		timeToAnimate = false;
		animation.CrossFade("toque", 0.15f);
		
		StartCoroutine(AjusteToque(saquePoint));
		
		while(animation.IsPlaying("toque")) 
		{
			if(saquePoint.y < 1){
				thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, Quaternion.LookRotation(new Vector3(saquePoint.x - thisTransform.position.x, thisTransform.position.y, saquePoint.z - thisTransform.position.z)), 0.2f);
			}
			
			yield return true;	
			
		}
		
		StartCoroutine(LookAtFront());
		
		serving = false;
		ballUp = false;
		changeJumpHeigth = false;
		SetCanMoveValue(true);
		SetFreeValue(true);
		SetTimeToAnimateValue(false);
		
		gameManager.SaiDai(communicator.team,communicator.id);
	}
	
	IEnumerator Pulo(Vector3 targetPoint) 
	{ 
		int randomSound = Random.Range(0,15);
		
		if(randomSound<5)
		{
            audio.clip = playerSounds[1];
        }	
		else if(randomSound<10)
		{
            audio.clip = playerSounds[2];
        }		
		else
		{
            audio.clip = playerSounds[3];
        }
		
		audio.Play();
		
		
		b_Go = false;
		
		animation["pulo"].time = 0;
		
		
		//seta variavel do jogador para nao poder se mover no ar

		SetJumpingValue(true);
		//coroutine para olhar a criatura para frente

		
		StartCoroutine(LookAtFront()); 
			
		//zera o vetor de movimento do personagem
		movement = Vector3.zero;
		
		//variavel para setar o angulo atual no pulo
		currentAngle = 0;	
		
		//variavel para ajustar a velocidade da subida e descida do pulo
		float anguloVariation = 3.5f;
		
		//velocidade para chegar na inclinacao da rebatida
		float anguloXVariacao = (targetPoint.x - thisTransform.position.x) / 3.14f;
		float anguloZVariacao = (targetPoint.z - thisTransform.position.z) / 3.14f;	
			
		//atribuicao a animacao de pulo
		animation.CrossFade("pulo", 0.1f);
		
			
		yield return new WaitForSeconds(animation["pulo"].length * 0.2f);
			
			
		//loop que indica quando o player chegou ao fim do pulo
		while(currentAngle < 3.14) {
			//faz a movimentacao			
			
			//impede de coordenar qualquer input feito por IA
			b_Go = false;
			//zera qualquer movimentacao horizontal (se for IA)
			movement = Vector3.zero;
			
			float positionX = thisTransform.position.x + anguloXVariacao * Mathf.Abs(anguloVariation) *  Time.deltaTime;
			float positionZ = thisTransform.position.z + anguloZVariacao * Mathf.Abs(anguloVariation) *  Time.deltaTime;
			float positionY;
			if(changeJumpHeigth){
				positionY = Mathf.Sin(currentAngle) * 2.5f;
			}
			else{
				positionY = Mathf.Sin(currentAngle) * 1.5f;
			}
			
			//verificação para não cair no último momento da subida
			if(currentAngle >= 2){
				animation.CrossFade("caindo", 0.15f);		
			}
			
			thisTransform.position = new Vector3(positionX, positionY, positionZ);
			
			//aumenta a variacao do angulo
			currentAngle += anguloVariation * Time.deltaTime;
			
			yield return true;
		}
		
		//volta a forca para baixo
		SetFreeValue(false);
		serving = false;
	
		while(animation.IsPlaying("pulo") || animation.IsPlaying("caindo")) 
		{
			yield return true;
		}
		jumping = false;
		thisTransform.position = new Vector3(thisTransform.position.x,-0.12f, thisTransform.position.z);
		//finaliza o pulo
		SetJumpingValue(false);
		SetFreeValue(true);
		SetCanMoveValue(true);
	}
	
	
	IEnumerator Toque(Vector3 toquePoint, Vector3 duplaPos) 
	{ 
		//coroutine para olhar a criatura para frente
		if(duplaPos.y == 1){
			StartCoroutine(LookAtFront());
		}
		
		b_Go = false;
		SetCanMoveValue(false);
		SetFreeValue(false);
		
		//zera o vetor de movimento do personagem
		movement = Vector3.zero;
		//momento em que ocorre a animacao de toque-------------------------------------
		
		
		SetFreeValue(false);
		
		// Waits until timeToAnimate is set from outside. It is cleared right away so one signal
		// starts only one animation.
		while(!timeToAnimate)
		{
			yield return true;	
		}		
		
		//faz com que os outros scripts nao mandem tempos de animacao
		timeToAnimate = false;
		//inicia animacao de toque
		animation.CrossFade("toque", 0.15f);
		
		StartCoroutine(AjusteToque(duplaPos));
		
		while(animation.IsPlaying("toque")) {
			//confere se a altura informada é menor que 1 (a rede fica entre 0.8 e 0.9)
			if(duplaPos.y < 1){
						thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, Quaternion.LookRotation(new Vector3(duplaPos.x - thisTransform.position.x, thisTransform.position.y, duplaPos.z - thisTransform.position.z)), 0.2f);
					}
			yield return true;
		}
			
		StartCoroutine(LookAtFront());
		
		SetCanMoveValue(true);
		SetFreeValue(true);
		SetTimeToAnimateValue(false);
		
		// Reports that this player's action has finished, after movement and input are turned back
		// on.
		gameManager.SaiDai(communicator.team,communicator.id);	
	}
	
	//define o movimento da cortada---------------------------------------------
	
	
	IEnumerator Cortada() 
	{ 
		b_Go = false;
		SetFreeValue(false);
		SetCanMoveValue(false);
		
		movement = Vector3.zero;
		
		if(jumping){
			animation.CrossFade("cortada",0.15f);
		}else{
			//inicia animacao de cortada
			animation.CrossFade("saque");
		
		yield return true;
		}
	
		while(animation.IsPlaying("cortada") || animation.IsPlaying("saque")) 
		{
			
			yield return true;
			
		}
		if(!jumping){
			SetFreeValue(true);
			SetCanMoveValue(true);
		}
	}
	
	IEnumerator Manchete(Vector3 manchetePoint, Vector3 duplaPos) 
	{ 
		//coroutine para olhar a criatura para frente
		if(duplaPos.y ==1){
			StartCoroutine(LookAtFront());
		}
		b_Go = false;
		SetCanMoveValue(false);
		
		SetFreeValue(false);
		
		//zera o vetor de movimento do personagem
		movement = Vector3.zero;
		//momento em que ocorre a animacao de manchete------------------------------
		
		while(!timeToAnimate){
			// Unlike Toque, timeToAnimate is not cleared here until the end.
			yield return true;
		}
		
		//inicia animacao de manchete
		animation.CrossFade("manchete", 0.15f);
		
		StartCoroutine(AjusteManchete(duplaPos));
		
		while(animation.IsPlaying("manchete")) 
		{
			//confere se a altura informada é menor que 1 (a rede fica entre 0.8 e 0.9)
			if(duplaPos.y < 1){
				thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, Quaternion.LookRotation(new Vector3(duplaPos.x - thisTransform.position.x, thisTransform.position.y, duplaPos.z - thisTransform.position.z)), 0.2f);
			}
			yield return true;
			
		}
			
			StartCoroutine(LookAtFront());
		
		SetCanMoveValue(true);
		SetFreeValue(true);
		SetTimeToAnimateValue(false);
		
		gameManager.SaiDai(communicator.team,communicator.id);	

	}
	
	IEnumerator Peixinho(Vector3 ballPosition)
	{
		b_Go = false;			
		SetFreeValue(false);
		SetCanMoveValue(false);
		
		peixinho = true;
		
		Vector3 peixinhoPoint = ballManager.ball.finalPoint;
		
		movement = Vector3.zero;
		
		thisTransform.LookAt(new Vector3(peixinhoPoint.x, thisTransform.position.y, peixinhoPoint.z));
		
		// Front dive when the landing point is within 60 degrees of facing. Otherwise a sideways
		// dive toward the side the point lies on.
		if(ObjectRelativeAngulation(peixinhoPoint) < 60)
		{
			animation.CrossFade("frontSidePeixinho");
			thisTransform.LookAt(new Vector3(peixinhoPoint.x, thisTransform.position.y, peixinhoPoint.z));
			
			// The player runs at 1.8 times speed until 80% of the clip or until within 0.4 of the
			// point. Inside 0.6 the point is pushed ahead along the move so the slide carries on
			// past it, but never closer than 0.5 to the net line.
			while(animation["frontSidePeixinho"].normalizedTime < 0.8f &&
				Get2dDistance(peixinhoPoint, thisTransform.position) > 0.4f)
			{
				if(Get2dDistance(peixinhoPoint, thisTransform.position) > 0.6f)
				{
					thisTransform.LookAt(new Vector3(peixinhoPoint.x, thisTransform.position.y, peixinhoPoint.z));
					movement =  thisTransform.TransformDirection(Vector3.forward) * speed * 1.8f;
				}
				else
				{
					peixinhoPoint += Vector3.Normalize(movement) * 0.55f;
					
					if(rightSide){
						if(peixinhoPoint.x < 0.5f) {
							peixinhoPoint.x = 0.5f;
						}
					}
					else{
						if(peixinhoPoint.x > -0.5f) {
							peixinhoPoint.x = -0.5f;
						}	
					}
				}
				
				yield return true;
			}
			
			movement = Vector3.zero;
	
		}
		else if(ObjectRelativeAngulation(peixinhoPoint) < 225)
		{
			if(thisTransform.InverseTransformPoint(peixinhoPoint).x > 0) 
			{
				//--right---
				animation.CrossFade("rightSidePeixinho");
				// Sideways drift lasts only for the first quarter of the dive clip, at half speed.
				while(animation["rightSidePeixinho"].time < animation["rightSidePeixinho"].length * 0.25f)
				{
					movement = thisTransform.TransformDirection(Vector3.right) * speed * 0.5f;
					yield return true;
				}
			}
			else 
			{
				//--left---
				animation.CrossFade("leftSidePeixinho");
				while(animation["leftSidePeixinho"].time < animation["leftSidePeixinho"].length * 0.25f)
				{
					movement = thisTransform.TransformDirection(Vector3.left) * speed * 0.5f;
					yield return true;
				}
			}	
		}
		else
		{
			
			//--back---
			float i = 0;
			
			while(i < 1)
			{
				movement = thisTransform.TransformDirection(-Vector3.forward) * speed;
				i += Time.deltaTime; 
				yield return true;
			}		
		}
		
		// Movement and input come back only after every dive clip has stopped, so the player
		// cannot act while still on the ground.
		while(animation.IsPlaying("rightSidePeixinho") || animation.IsPlaying("leftSidePeixinho") || animation.IsPlaying("frontSidePeixinho"))
		{
			yield return true;
		}
		
		SetFreeValue(true);
		SetCanMoveValue(true);
		peixinho = false;
		gameManager.SaiDai(communicator.team,communicator.id);	
	}
	
	
	
	public void HandleInputs()
	{
       //se nao estiver reproduzindo replay, esteja no modo de jogo, e esteja realmente locomovendo a camera atraves dos botoes
       //envia comandos para que o player atualize os estados da fsm
       if(free && !playingReplay && GameClass.inGameState != GameClass.InGameStates.Stoped && !isIA){
			//envia o ultimo vetor direcao para o adversario caso em que o usuario levantou a bola
			
			communicator.destino = ballDestiny;
			
			
            // Both buttons together mean a spike (3). That check comes first, so a single button
            // alone is read as action 1 or 2. Inputs are ignored unless free, not in a replay, not
            // Stoped and not AI.
            if ((Controls.button1Down) && (Controls.button2Down))
			{
                //envia um sinal ao jogador para que ele realize a Action cortada
                communicator.action = 3;
                
                SendMessageUpwards("WhatAnimation", communicator);
                
        	}else
			{
				//se o botao um tinha sido solto entao 
                if (Controls.button1Down)
				{
					//envia um sinal ao jogador para que ele realize a Action toque
					
					communicator.action = 1;
					
					// With changeJumpHeigth the action goes to Char instead of WhatAnimation. The
					// partner is told in either case.
					if(changeJumpHeigth){
                			SendMessageUpwards("Char", communicator);
						}else{
							SendMessageUpwards("WhatAnimation", communicator);
						}	
					SendMessageUpwards("MandaNoParceiro", communicator);
        		}else
				{
					//se botao dois foi solto entao realiza a Action manchete
                    if (Controls.button2Down)
					{
						communicator.action = 2;
						
						if(changeJumpHeigth){
                			SendMessageUpwards("Char", communicator);
						}else{
							SendMessageUpwards("WhatAnimation", communicator);
						}	
						SendMessageUpwards("MandaNoParceiro", communicator);
                	}
				}
		
        	}
	}
	}

	private Vector3 MoveTarget(Vector3 movementVector)
	{
		Vector3 targetVector;
		Vector3 referenceRotacao = movReference.eulerAngles;
		Vector3 toVector;
		
		// The camera yaw must be exactly 90 or 270. At any other angle the aim takes no stick
		// input and rests on the fixed base point.
		if(referenceRotacao == new Vector3(0,90,0)){
			
			targetVector = new Vector3((Controls.xAxis*4),0,(Controls.yAxis*4));
		}
		else{
			if(referenceRotacao == new Vector3(0,270,0)){
				targetVector = new Vector3((Controls.xAxis*-4),0,(Controls.yAxis*-4));
			}else{
				targetVector = Vector3.zero;
			}
		}
		
		toVector = armazenado;
		// The aim is placed relative to x = -4.5 for right-side players and +4.5 for left-side
		// players, with stick input scaled by 4. Example: full stick right at 90 degrees on the
		// left side gives (8.5, 0, 0).
		Vector3 left = new Vector3(-4.5f,0f,0f);
		Vector3 right = new Vector3(4.5f,0f,0f);
		
		//isso permite fazer a projecao da camera no caso da câmera rotacionada em 90 e 270 graus
		if(targetVector!=Vector3.zero){
			if(rightSide){
				targetVector = left + targetVector;
				toVector = targetVector;
			}else{
				targetVector = right+targetVector;
			}
		}else{
			 if(rightSide){
				targetVector = left - targetVector;
				toVector = targetVector;
			}else{
				targetVector = right+targetVector;
			}
		}
		
		// Smooths the aim toward the target by targetSpeed * deltaTime each frame, keeping its
		// value in armazenado between frames.
		toVector = Vector3.Lerp(armazenado,targetVector,targetSpeed * Time.deltaTime);
		armazenado = toVector;
		
		return toVector;
	}
	//porte com a movimenacao do jogador
	private Vector3 Move()
	{
		Vector3 targetVector;
		
		
		if(rightSide){
			// Stick y drives world x and stick x drives z, scaled by speed, then turned by the
			// camera. movement.y is kept so gravity keeps adding up.
			targetVector = new Vector3((-Controls.yAxis *speed), movement.y, (Controls.xAxis *speed));		
		}else{
			targetVector = new Vector3((-Controls.yAxis *speed), movement.y, (Controls.xAxis *speed));
		}
		
		//pegando a referencia da camera, pegando o objetos eixo x,y,z como referencia
		targetVector = movReference.TransformDirection(targetVector);
		
		//devolve o vetor de movimento
		return targetVector;
		
	}
	private void ApplyGravity()
	{		
			// Constant downward pull of 90 units per second squared added to the vertical part of
			// movement. Update calls this every frame unless a replay is playing, so
			// characterController.Move keeps the player pressed onto the ground.
			movement.y += -90f * Time.deltaTime;	
	}
	
	public void SetDuplaIA(bool dupla)
	{
		duplaIA = dupla;
		communicator.power = power;

		if(!duplaIA){
			//diminui a forca de rebatida do mesmo de acordo com a dificuldade do jogo
				switch(GameClass.gameDifficulty){
				case 1:
	                // AI strength by difficulty: power 10 becomes 1, 3, 5, 7 or 10 for levels 1 to
	                // 5. It is left at full power when duplaIA is set.
	                communicator.power *= 0.1f;					
					break;
				case 2:
					communicator.power *= 0.3f;					
					break;
				case 3:
					communicator.power *= 0.5f;					
					break;
				case 4:
					communicator.power *= 0.7f;				
					break;
				case 5:
					communicator.power *= 1f;		
					break;
			}
		
		}
	}
	
	//funcao que recebe um vector a retorna o angulo entre o objeto e o determinado ponto (utiliza um vetor para formar a angulacao com o objeto)
	float ObjectRelativeAngulation(Vector3 objectPosition)
	{
		
		//retorna o angulo entre o objeto e o ponto passado
		Vector3 objectPosition2D;
		
		Vector3 objectRelative2d;
		
		objectPosition2D = new Vector3(thisTransform.position.x, 0, thisTransform.position.z);
		
		Vector3 front = thisTransform.TransformDirection(new Vector3(0,0,1));
		
		//define o objeto relativo ao array de fachada do objeto
		objectRelative2d = new Vector3(objectPosition.x, 0, objectPosition.z) - objectPosition2D;
			
		//retorna o angulo entre a frente do obj e o ponto que o objeto se referencia
		return Vector3.Angle(front,objectRelative2d);
		
	}
	
	string AnimationSelect(){
		if(GameClass.inGameState == GameClass.InGameStates.Stoped){
			return idle;
		}
		// Every direction that matches one of the eight within 22.5 degrees plays "forward".
		// Anything else, or no horizontal movement, plays the current idle.
		Vector3 force = new Vector3(movement.x, 0, movement.z);
		if(force != Vector3.zero){
			if(Vector3.Angle(force, thisTransform.TransformDirection(Vector3.forward)) < 22.5){		
				return "forward";	
			}	
			
			if(Vector3.Angle(force, thisTransform.TransformDirection(Vector3.right)) < 22.5){
				return "forward";
			}	
			
			if(Vector3.Angle(force, thisTransform.TransformDirection(Vector3.left)) < 22.5){
				return "forward";
			}
			
			if(Vector3.Angle(force, thisTransform.TransformDirection(Vector3.back)) < 22.5){		
				return "forward";	
			}	
			
			if(Vector3.Angle(force, thisTransform.TransformDirection(Vector3.forward + Vector3.right)) < 22.5){
				return "forward";	
			}	
			
			if(Vector3.Angle(force, thisTransform.TransformDirection(Vector3.forward + Vector3.left)) < 22.5){
				return "forward";	
			}
			
			if(Vector3.Angle(force, thisTransform.TransformDirection(Vector3.back + Vector3.right)) < 22.5){
				return "forward";	
			}	
			
			if(Vector3.Angle(force, thisTransform.TransformDirection(Vector3.back + Vector3.left)) < 22.5){
				return "forward";	
			}
		return idle;
		}
		return idle;
	}
	
	//funcao para pegar a distancia em duas dimensoes de objetos 3d
	float Get2dDistance(Vector3 vector1, Vector3 vector2)
	{
		Vector3 point1; 
		Vector3 point2;
		
		point1 = new Vector3(vector1.x, 0, vector1.z);
		point2 = new Vector3(vector2.x, 0, vector2.z);
		
		// Height is ignored, so a player in the air still measures the same distance on the ground
		// plane.
		return Vector3.Distance(point1, point2);
	}
	
	public void SetFreeValue(bool value)
	{
		//seta a variavel free com o valor informado
		free = value;	
	}
	
	void SetTimeToAnimateValue(bool value)
	{
		timeToAnimate = value;
	}
	
	void SetJumpingValue(bool value)
	{
		//seta a variavel jumping com o valor informado
		jumping = value;	
	}
	
	public void SetCanMoveValue(bool value)
	{		
		canMove = value;
	}
	
	

	/*atributo de controle da maquina interna dos jogadores*/
	public void setGo(bool go){
		b_Go = go;
	}
	
	/// <summary>
	/// toques picks the decision table. The AI only acts while free, so it cannot start a hit
	/// during another hit's animation.
	/// </summary>
	public void PressAButton(int toques, int Q1, int Q2, int difficulty, float ballHeight){
		int decide;
		if(free){
				switch(toques){
				case 0:
					//pressiona um botao randomicamente, de acordo com a dificuldade configurada, para rebatida de toque ou faz toque normal
					decide = Random.Range(0,100);				
					if(decide < (98)){
						communicator.action = 2;
						communicator.destino = PlaceToShoot(Q1, Q2, difficulty);
						SendMessageUpwards("Char", communicator);
					}else{
					communicator.action = 1;
						communicator.destino = PlaceToShoot(Q1, Q2, difficulty);
						SendMessageUpwards("Char", communicator);
					}
					break;
				case 1:
					//pressiona um botao randomicamente, de acordo com a dificuldade configurada, para rebatida de manchete/toque ou cortada/manchete
					decide = Random.Range(0,100);
					// Above 0.1 height the player counts as airborne and sends action 2 on 9 of
					// 100 draws (91 to 99), otherwise action 1. On the ground it always sends
					// action 2.
					if(thisTransform.position.y > 0.1f){
						if(decide > (90)){	
							communicator.destino = PlaceToShoot(Q1, Q2, difficulty);
							communicator.action = 2;
							SendMessageUpwards("Char", communicator);
						}else{
							communicator.destino = PlaceToShoot(Q1, Q2, difficulty);
							communicator.action = 1;
							SendMessageUpwards("Char", communicator);
						}
					}else{
						communicator.destino = PlaceToShoot(Q1, Q2, difficulty);
						communicator.action = 2;
						SendMessageUpwards("Char", communicator);
					}
					break;
					
				case 2:
					//pressiona um botao randomicamente, de acordo com a dificuldade configurada, para rebatida de manchete/cortada ou toque/cortada
					decide = Random.Range(0,100);
					if(jumping){
						if(decide > (85)){
							communicator.destino = PlaceToShoot(Q1, Q2, difficulty);
							communicator.action = 2;
							SendMessageUpwards("Char", communicator);
						}else{
							communicator.destino = PlaceToShoot(Q1, Q2, difficulty);
							communicator.action = 1;
							SendMessageUpwards("Char", communicator);
						}
					}else{
						// On the ground, a ball higher than 4.2 gets action 2 and anything lower
						// gets action 1. In the air, draws 86 to 99 give action 2.
						if(ballHeight > 4.2f && !jumping){
							communicator.destino = PlaceToShoot(Q1, Q2, difficulty);
							communicator.action = 2;
							SendMessageUpwards("Char", communicator);
						}else{
							communicator.destino = PlaceToShoot(Q1, Q2, difficulty);
							communicator.action = 1;
							SendMessageUpwards("Char", communicator);
						}
					}
					break;
				}
		}
	}
	
	/// <summary>
	/// Produces AI movement only during InPlay and only while a target is active. In every other
	/// case it returns zero, so the AI stands still.
	/// </summary>
	Vector3 IAMove()
	{		
		if(GameClass.inGameState == GameClass.InGameStates.InPlay && b_Go == true)
		{
			Vector3 targetVector;
			float diff = 1f;
			if(isIA){
				// Slows the AI down when duplaIA is set, depending on difficulty. Example: speed 6
				// at difficulty 2 gives 6 * 0.8 = 4.8; at difficulty 3 or 4 it gives 5.4; at
				// difficulty 5 it gives the full 6.
				if(GameClass.gameDifficulty < 3 && duplaIA){
					diff = 0.8f;				
				}else if(GameClass.gameDifficulty < 5 && duplaIA){
					diff = 0.9f;
				}else{
					diff = 1f;
				}
			}

			
			
			if(rightSide){
			//assigns the movement vector using the axis read from the toggle direction calculated
				targetVector = new Vector3((goX*speed*diff),movement.y ,(goZ*speed*diff));		
			}else{
				//assigns the movement vector using the axis read from the toggle direction calculated
				targetVector = new Vector3((goX*speed*diff) ,movement.y, (goZ*speed*diff));
			}
			//projecting the camera base axis in the player reference to decide the movement direction
			targetVector = movReference.TransformDirection(targetVector);
			//return the vector with the adjusts of the camera
			return targetVector;
		}
		
		return Vector3.zero;
	}
	
	/// <summary>
	/// Only AI players react. The target is marked as the ball, which turns off the player line
	/// check in checkPosition.
	/// </summary>
	public void go(Vector3 where, bool press)
	{
		if(isIA){			
			b_Go = true;	
			isBallTarget = true;
			target = where;
		}
	}

	public void dontGo(Vector3 newPosition)
	{
		if(isIA){
			// A new position is accepted only when no target is active, so a move already in
			// progress is never redirected here. Positions on the other side's half of x are
			// ignored, and the old target is kept.
			if(!b_Go){
				 b_Go = true;	
				isBallTarget = false;
				if(!(rightSide && newPosition.x <= 0 || !rightSide && newPosition.x >= 0)){
					if(transform.position.x > 0){
						target = newPosition;
					}
					else{
						target = newPosition;
					}
				}
			}
		}
	}
//--------------------------------------------------------------------------------------	
	
	void checkPosition()
	{
		Vector3 pPos = transform.position;		
		// A zero target counts as "no target" and is replaced by the current position, so the
		// player stays where it is instead of walking to the court centre.
		if(target == new Vector3(0,0,0)){
			target = pPos;
		}
		// Keeps the AI target on its own half, at least 0.5 from the net line at x = 0. Right-side
		// players stay at x >= 0.5 and left-side players at x <= -0.5.
		if(rightSide){
			//check the target position is leaving the half-limit court
			if(target.x < 0.5f) {
				target.x = 0.5f;
			}
		}else{
			//check the target position is leaving the half-limit court
			if(target.x > -0.5f ) {
				target.x = -0.5f;
			}
		}
		// The line check only runs for position targets (dontGo). Ball targets set through go()
		// skip it.
		if(Time.time > timer && !isBallTarget){
		Vector3 initialPoint = new Vector3(pPos.x,1f,pPos.z);
		Vector3 finalPoint = new Vector3(target.x,1f,target.z);
		
			RaycastHit hit;
			if(Physics.Linecast(initialPoint,finalPoint, out hit)){
				if(hit.collider.tag == "Player"){
					target.x = hit.point.x;	
					target.z = hit.point.z;
				}
			}
		}
		if(b_Go && !jumping){
			//distancia ao quadrado ate o alvo
			float distance = (pPos.x - target.x) * (pPos.x - target.x) + (pPos.z - target.z) * (pPos.z - target.z);
			if(distance <= 1.5f){
				SendMessageUpwards("TentaPeloMenos", communicator);
			}
			// Within 0.2 of the target on an axis, that axis snaps onto the target and its step
			// becomes 0. When both axes reach 0 the arrival message (action 12) is sent and b_Go
			// is cleared.
			if(pPos.x - target.x < 0.2 && pPos.x - target.x > -0.2){
				goX = 0;
				transform.position = new Vector3(target.x, 0.1f, pPos.z);
			}else if(pPos.x - target.x > speed * Time.deltaTime){
				goX = -1;
			}else if(pPos.x - target.x < -speed * Time.deltaTime){
				goX = 1;
			}
			if(pPos.z - target.z < 0.2 && pPos.z - target.z > -0.2){
				goZ = 0;
				transform.position = new Vector3(pPos.x, 0f, target.z);
			}else if(pPos.z - target.z > speed * Time.deltaTime){
				goZ = -1;
			}else if(pPos.z - target.z < -speed * Time.deltaTime){
				goZ = 1;
			}
			//chegou ao alvo
			if(goZ == 0 && goX == 0){
				communicator.action = 12;
				SendMessageUpwards("Char", communicator);
				b_Go = false;
			}
		}
	}
	
	/// <summary>
	/// Returns where the AI aims its hit. Q1 and Q2 are the quadrants passed in. The difficulty
	/// picks how likely the aim is to land in Q1/Q2 rather than in the remaining quadrants, and
	/// also picks the height and area limits. The x sign is flipped for right-side players so the
	/// spot always falls on the other side's half.
	/// </summary>
	private Vector3 PlaceToShoot(int Q1, int Q2, int DifficultyLevel)
	{
		//variaveis para colocar o limite de onde a bola pode ser jogada
		float yMin = 6.0f;
		float yMax = 11f;
		
		float xMin_1 = 1f;
		float xMax_1 = 5;
		
		float xMin_2 = 5f;
		float xMax_2 = 10f;
		
		float zMin = 0f;
		float zMax = 5f;
		
		//variavel com os quadrantes para dificuldade 5
		int[] Quad = new int[4];
		
		int ignore;
		//variavel auxiliar para incremento do vetor
		int vectorCont;
		Vector3 target;
		
		//efetua a randomizacao para saber o quanto de probabilidade o jogador tem de fazer o toque no lugar errado
		int decideWrongPosition = Random.Range(0,101);
		
		// Without duplaIA the difficulty is always forced to 3. With duplaIA, about 5 draws out of
		// 101 (values 0 to 4 of 0..100) also fall back to 3.
		if(!duplaIA){
			DifficultyLevel = 3;
		}else{
			if(decideWrongPosition < 5){
				DifficultyLevel = 3;			
			}
		}
		
		
		
		switch(DifficultyLevel){
		case 1:
			//possibilities
				Quad[0] = 1;
				Quad[1] = 2;
				Quad[2] = 3;
				Quad[3] = 4;
			//preencher vetor
			break;
		case 2:
				Quad[0] = 1;
				Quad[1] = 2;
				Quad[2] = 3;
				Quad[3] = 4;
			//preencher vetor
			break;
		case 3:
				Quad[0] = 1;
				Quad[1] = 2;
				Quad[2] = 3;
				Quad[3] = 4;
			//preencher vetor
			break;
		case 4:
				Quad[0] = 1;
				Quad[1] = 2;
				Quad[2] = 3;
				Quad[3] = 4;
			//preencher vetor
			break;
	
		// For difficulty 5, Quad gets the first two quadrants from 1 to 4 that are neither Q1 nor
		// Q2. Example: Q1 = 1 and Q2 = 3 gives Quad = {2, 4}.
		case 5:
		{
		    //loop para retornar os outros quadrantes identificados e nao selecionados na posicao ignorada
			vectorCont = 0;
			for(ignore = 1; ignore < 5 && (vectorCont < 2); ignore++)
			{
				//verifica se a variavel utilizada na verificacao eh diferente dos quadrantes ignorados
				if(ignore != Q1 && ignore != Q2)
				{
					//insere no vetor os quadrantes nao ignorados no loop
					Quad[vectorCont] = ignore;
					//acrescenta a variavel de controle do vetor para adicionar apenas o necessario sem substituir nenhum
					vectorCont++;
				}
			}
		}
			break;
		}
		
		// retorno holds the same two "other" quadrants for every difficulty. Levels 2 to 4 use it
		// for the share of shots that leave Q1/Q2.
		vectorCont = 0;
		int[] retorno = new int[2];
		for(ignore = 1; ignore < 5 && (vectorCont < 2); ignore++)
		{
			//verifica se a variavel utilizada na verificacao eh diferente dos quadrantes ignorados
			if(ignore != Q1 && ignore != Q2)
			{
				//insere no vetor os quadrantes nao ignorados no loop
				retorno[vectorCont] = ignore;
				//acrescenta a variavel de controle do vetor para adicionar apenas o necessario sem substituir nenhum
				vectorCont++;
			}
		}
		
		//adiciona os valores mínimos e máximos de onde a bola pode ser tocada de acordo com o nivel de dificuldades escolhido
		switch(DifficultyLevel) 
		{	
			case 1:
			case 2:
			yMin = 5.5f;
			yMax = 8f;
			xMin_1 = 3f;
			xMax_1 = 3.5f;
			xMin_2 = 7f;
			xMax_2 = 7.5f;
			zMin = 0f;
			zMax = 3f;
			break;
		case 3:
		case 4:
			yMin = 5.2f;
			yMax = 6.8f;
			xMin_1 = 2F;
			xMax_1 = 4f;
			xMin_2 = 7f;
			xMax_2 = 10f;
			zMin = 1f;
			zMax = 4f;
			break;
			
		case 5:
			yMin = 4.2f;
			yMax = 5.8f;
			xMin_1 = 1f;
			xMax_1 = 4f;
			xMin_2 = 6f;
			xMax_2 = 10f;
			zMin = 3f;
			zMax = 4.5f;
			break;
		}
		
		int random = 0;
		// Chance of aiming into Q1 or Q2 (split 50/50 between them): level 1 always, level 2 97%,
		// level 3 75%, level 4 40%. The rest go to one of the two other quadrants.
		if(DifficultyLevel != 5)
		{
			switch(DifficultyLevel)
			{
				case 1:
	
					float randomF = Random.Range(0,100f);
					
					if(randomF < 50)
					{
						random = Q1;	
					}					
					else
					{
						random = Q2;				
					}					
					break;
				case 2:	
					float randomF2 = Random.Range(0,100f);
					
					if(randomF2 < 97)
					{
						float randomF3 = Random.Range(0,100f);
						
						if(randomF3 < 50)
						{
							random = Q1;	
						}
						else
						{
							random = Q2;				
						}
					}
					else
					{
						// With int arguments Random.Range excludes the upper bound, so this index
						// is 0 or 1.
						random = retorno[Random.Range(0, 2)];	
					}

				break;
				case 3:	
					float randomF4 = Random.Range(0,100f);
					
					if(randomF4 < 75)
					{
						float randomF5 = Random.Range(0,100f);
						
						if(randomF5 < 50)
						{
							random = Q1;	
						}
						else
						{
							random = Q2;				
						}
					}
					else
					{
						random = retorno[Random.Range(0, 2)];	
					}
				break;
				
				case 4:	
					float randomF6 = Random.Range(0,100f);
					
					if(randomF6 < 40)
					{
						
						float randomF7 = Random.Range(0,100f);
						
						if(randomF7 < 50)
						{
							random = Q1;	
						}
						else
						{
							random = Q2;				
						}
					}
					else
					{
						random = retorno[Random.Range(0, 2)];	
					}


					break;
				
				
			}
				
		}
		else
		{
			// Level 5 never aims at Q1 or Q2; it picks one of the two quadrants placed in Quad.
			random = Quad[Random.Range(0, 2)];	
		}
		
		// Quadrants 1 and 3 take positive z and 2 and 4 negative z. Quadrants 1 and 2 use the x
		// band closer to the net (xMin_1..xMax_1), 3 and 4 the farther band. Example at level 3
		// for a left-side player in quadrant 3: x in 7..10, y in 5.2..6.8, z in 1..4.
		switch(random)
		{
		case 1:
			target = new Vector3(!rightSide ? Random.Range(xMin_1, xMax_1) : Random.Range(-xMax_1, -xMin_1), Random.Range(yMin, yMax), Random.Range(zMin, zMax));
			break;	
			
		case 2:
			target = new Vector3(!rightSide ? Random.Range(xMin_1, xMax_1) : Random.Range(-xMax_1, -xMin_1), Random.Range(yMin, yMax), Random.Range(-zMax, zMin));
			break;
					
		case 3:
			target = new Vector3(!rightSide ? Random.Range(xMin_2, xMax_2) : Random.Range(-xMax_2, -xMin_2), Random.Range(yMin, yMax), Random.Range(zMin, zMax));
			break;	
			
		case 4:
			target = new Vector3(!rightSide ? Random.Range(xMin_2, xMax_2) : Random.Range(-xMax_2, -xMin_2), Random.Range(yMin, yMax), Random.Range(-zMax, zMin));
			break;
			
		// Reached when random is not 1 to 4, for example when Q1 or Q2 is outside that range. In
		// that case a fixed spot is returned.
		default:
			target =  new Vector3(4.5f,8,0);
			break;	
		}
		
		return target;
	}
	public Transform getPlayerTranform(){
		return thisTransform;
	}
	
	/// <summary>
	/// A trigger counts only if it matches the one the current action armed; it is then reset to
	/// -1, so each action reports at most once. Trigger 3 is reported as 15 on the ground, or as 18
	/// in the air when the last action was 2.
	/// </summary>
	public void PlayerTriggered(int trigger)
	{
		if(trigger == waitedTrigger)
		{
			communicator.animation = trigger;
			
			if(trigger == 3)
			{
				if(!jumping){
					communicator.animation = 15;
				}
				else
				{
					if(communicator.action == 2)
					{
						communicator.animation = 18;
					}
				}
			}
			
			communicator.destino = ballDestiny;
			gameManager.PlayerTouchsTriggered(communicator);
			waitedTrigger = -1;
		}
	}
}
