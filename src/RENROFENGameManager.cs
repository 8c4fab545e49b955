/*
 * Runs a two-against-two volleyball match. Awake and Start prepare the scene and choose a gameplay
 * camera. InitializeGame draws four distinct characters, spawns them with their shadows, marks and
 * ball manager, and sets the state to VersusScreen. Update then drives a state machine on
 * GameClass.inGameState: CallService places the server, and InPlay sends the right character
 * toward the ball. The character controllers and the ball manager call back into Char,
 * WhatAnimation, PlayerTouchsTriggered, NewBallPosition and Ponto. A point runs Comemoracoes and
 * then NovoSaque, which shows a replay and fades back to CallService; a match end runs
 * PlayerVictory or PlayerLost, and RestartGame builds the next match. All of these share the
 * static GameClass fields and the two-entry team array.
 */
using UnityEngine;
using System.Collections;

public partial class RENROFENGameManager : MonoBehaviour
{
    // Cutscene
    //
    public GameObject replayCameraNaBola;
    // sombras dos redondos dos personagens
    //
    private float width;
    /// <summary>
    /// width and height hold the screen size, taken from currentResolution in fullscreen and from
    /// Screen.width/height otherwise. Update and NovoSaque refresh them, and NovoSaque uses them as
    /// the size of the frame it captures for the fade.
    /// </summary>
    private float height;
    public Texture blackTexture;
    public GameObject	charShadowCaster;	// único personagem que pode lançar sombras
    /// <summary>
    /// Indexed team * 2 + player, so slots 0-1 belong to team 0 and slots 2-3 to team 1.
    /// InitializeGame and RestartGame fill every slot, and changeTeam, closeGame and RestartGame
    /// destroy all four.
    /// </summary>
    private GameObject[] charShadows;	// cada personagem recebe uma cópia perfeita da sombra original de charShadowCaster
    /// <summary>
    /// Indexed by the uniform number (GameClass.playerUniform or enemyUniform) and assigned to the
    /// shirt material of each character that uses it.
    /// </summary>
    public Texture[] Uniforms;
    public Texture[] UniformShorts;
    /// <summary>
    /// Indexed player * 3 + uniform for uniforms 0 to 2; uniforms 3 to 5 all use the shared entry
    /// at 6 * 3 = 18. For example, character 2 in uniform 1 gets NomePlayer[7].
    /// </summary>
    public Texture[] NomePlayer;
    /// <summary>
    /// ShirtMaterial, ShortMaterial and NameMaterial are indexed by character number; character 6
    /// is skipped wherever they are assigned, so these arrays are only written for characters 0 to
    /// 5.
    /// </summary>
    public Material[] ShirtMaterial;
    public Material[] ShortMaterial;
    public Material[] NameMaterial;
    /// <summary>
    /// Two materials whose alpha is swapped by camera: camera 0 gives postes[0] 0.25 and postes[1]
    /// 1, other cameras the reverse, and cutscenes set both to 1.
    /// </summary>
    public Material[] postes;
    /// <summary>
    /// Only entries 0 and 1 are touched here: they are hidden during gameplay and shown during the
    /// final cameras and the replay.
    /// </summary>
    public GameObject[] pedestres;		// quem colocar aqui precisa responder algum tipo de override de estado (paradinhu, palmas, etc)
    public Camera charCam;
    public GameObject patrocinador;
    public GameObject predioAtras;
    public GameObject[] billboards;
    /// <summary>
    /// Parallel to billboards and filled in Awake; every camera switch repoints each entry's
    /// cameraToLook at the camera being shown.
    /// </summary>
    private billboard[] billboardsScript;
    public GameObject versusScreen;
    public GameObject objectTrilha;
    public GameObject pitacosDaTorcida;
    public GameObject texturaDeTorcida;
    public AudioClip[] soundsToPlay;
    public AudioClip[] trilhasFinais;
    public GameObject sonsDeTorcida;
    /// <summary>
    /// Three cameras driven through SendMessage("Activate") and SendMessage("Deactivate"); Start
    /// and RestartGame pick only 0 or 2, and ChangeCamera can pick any of the three.
    /// </summary>
    public Camera[] gamePlayCameras;
    /// <summary>
    /// Played one after another by RunFinalCameras when a match ends.
    /// </summary>
    public Camera[] finalCameras;
    public GameObject[] playerMarks;
    /// <summary>
    /// Index into gamePlayCameras, copied to GameClass.activeCamera whenever it changes;
    /// CreateNewCam, RunFinalCameras and NovoSaque turn this camera off and on again.
    /// </summary>
    public int activeCamera;
    /// <summary>
    /// Handshake between coroutines: PlayerVictory and PlayerLost clear it and then wait each frame
    /// until RunFinalCameras sets it after the last final camera.
    /// </summary>
    private bool nextMatch;
    public GameObject rede;
    public GUITexture cam1;
    public GUITexture cam2;
    private bool iaTouch;
    /// <summary>
    /// Each entry carries a RENROFENCameraControl. Its playersArray receives the four character
    /// transforms in spawn order, and its running flag is switched off while characters are
    /// rebuilt.
    /// </summary>
    public Camera[] gameCams;
    /// <summary>
    /// Moved to the ball's landing point on each InPlay frame and parked far away at x 600, z 700
    /// after a point.
    /// </summary>
    public Transform ballTarget;
    public GameObject[] players;
    /// <summary>
    /// Given to human controllers at Initialize. Its yaw is set to 90 degrees for camera 0 and 270
    /// degrees otherwise, so that the controls follow the view.
    /// </summary>
    public Transform referencePlayer;
    public Transform referenceIA;
    public GameObject ballManagerPrefab;
    /// <summary>
    /// HUD_points and Hex_text are indexed by team and rewritten from team[i].points in OnGUI and
    /// Ponto.
    /// </summary>
    public GUIText[] HUD_points;
    public GUIText[] Hex_text;
    private GameObject ballManagerObject;
    private RENROFENBallManager ballManager;
    public GameObject HUDMasterObj;
    private HUD_Manager hud;
    private RENROFENCameraControl camScript;
    private Texture2D guiFade;
    public GUITexture FadeTexture;
	/// <summary>
	/// Starts at 1 in InitializeGame, is raised by RestartGame as victories pile up, and is passed
	/// to each PressAButton call.
	/// </summary>
	int GameDifficulty;
	/// <summary>
	/// Stops Update from starting EnterVersusScreen more than once while the state stays
	/// VersusScreen; Char also refuses a serve while it is set.
	/// </summary>
	public bool versusCalled;
	
	/// <summary>
	/// Entry 0 is the team of the selected characters and entry 1 the opponents. Their
	/// per-character arrays have two slots, sized in Awake.
	/// </summary>
	TeamClass[] team = new TeamClass[2];
	/// <summary>
	/// The character of the acting team that NewBallPosition sent to the ball; Update makes it
	/// press A once its b_cheguei flag is set.
	/// </summary>
	int PlayerID;
	/// <summary>
	/// Which character of the non-acting team OtherArrange last sent to the net; as a field it
	/// starts at 0.
	/// </summary>
	short JogadorNoBloqueio;
	bool 	b_Foi; // Indica se a função que Arruma o time já foi chamada na partida, para o ai do oponente.

    private CameraManager replayCams;

    /// <summary>
    /// Read for button states: button1Down cuts the final cameras short, and any button1 or button2
    /// state ends the replay in NovoSaque.
    /// </summary>
    private InputControl Controls;
    // sombra da qualidade gráfica ruim
    public GameObject sombraRuim;

    /// <summary>
    /// Action codes exchanged with the controllers and the ball manager. CanTouchBall returns these
    /// numbers, and Char, WhatAnimation and PlayerSpecialTouch compare against them.
    /// </summary>
    public enum Actions
    {
        Toque = 0,
        Manchete = 1,
        Pulo = 2,
        Cortada = 3,
        Saque = 4,
        Bloqueio = 5,
        IAGo = 6,
        IADontGo = 7,
        PutBall = 8,
        SaqueNormal = 9,
        SaqueViagem1 = 10,
        SaqueViagem2 = 11,
        MudaQuadrante = 12,
        StopBall = 13,
        Peixinho = 14,
        CortadaChao = 15,
        BloqueioQuase = 16,
        PeixinhoQuase = 17,
        Largadinha = 18,
    }

    /// <summary>
    /// Makes the given character press A with its team's touch count, the opponents' two quadrants,
    /// the difficulty and the ball height. Mathf.Abs(team - 1) turns team 0 into 1 and 1 into 0,
    /// the same flip used throughout.
    /// </summary>
    public void TentaPeloMenos(PlayerCommunication pData)
    {
        team[pData.team].manager[pData.id].PressAButton(team[pData.team].touchs, team[Mathf.Abs(pData.team - 1)].quadrantes[0],
                        team[Mathf.Abs(pData.team - 1)].quadrantes[1], GameDifficulty, ballManager.ballTransform.position.y);
    }

    /// <summary>
    /// Awake runs before Start, so the team arrays and the GameClass arrays exist before
    /// InitializeGame writes into them.
    /// </summary>
    void Awake() {

		Controls = (InputControl)GetComponent("InputControl");
		Controls.Initialize(1, 1, true, 0.5f);

		versusCalled = false;
		
        hud = (HUD_Manager)HUDMasterObj.GetComponent("HUD_Manager");

        // Each team gets two slots in every per-character array; the spawn loops index them with j
        // = 0 and 1 only.
        for (int i = 0; i < 2; i++)
        {
            team[i] = new TeamClass();
            team[i].jogador = new GameObject[2];
			team[i].manager = new RENROFENController[2];			
			team[i].tTransform = new Transform[2];
			team[i].b_cheguei = new bool[2];
			team[i].quadrantes = new int[2];
			team[i].isIA = new bool[2];
        }

		
        // The state begins as Stoped so that the switch in Update does nothing until
        // InitializeGame sets VersusScreen.
        GameClass.running = false;
        GameClass.inGameState = GameClass.InGameStates.Stoped;
		
		GameClass.currentMark = 0;

		// Stretches the fade texture over the whole screen; NovoSaque later fills it with a
		// capture of the frame.
		FadeTexture.pixelInset = new Rect (0, 0, Screen.width, Screen.height);

		GameClass.playingReplay = false;

		// hLimit and vLimit are the x and z bounds that WhereToShoot clamps pass targets against.
		GameClass.baseError = 8.0f;
        GameClass.hLimit = 11.0f;
        GameClass.vLimit = 5.97f;

        billboardsScript = new billboard[billboards.Length];

        for (int i = 0; i < billboards.Length; i++)
        {
            billboardsScript[i] = (billboard)billboards[i].GetComponent("billboard");
        }

        // cpu has one flag per character (team * 2 + player) and survives between matches, so
        // RestartGame reuses the human and computer roles. playerMark holds at most two human
        // marks.
        GameClass.cpu = new bool[4];
        GameClass.playerMark = new GameObject[2];
        charShadows = new GameObject[4];
    }
	
	// Use this for initialization
	public void Start () 
	{		
		// Clock of the match, raised by Time.deltaTime in every Update.
		GameClass.gameTime = 0.0f;
        // inicialização das cameras
        int cam;
        // Integer Random.Range excludes its upper bound, so cam is 0 or 1. A 1 shows camera 0 and
        // a 0 shows camera 2; camera 1 is never chosen here.
        cam = Random.Range(0, 2);			// executa a camera de maneira aleatória
        if (cam == 1)
        {
            gamePlayCameras[2].SendMessage("Deactivate");		// camera 2
            gamePlayCameras[1].SendMessage("Deactivate");
            gamePlayCameras[0].SendMessage("Activate");			// camera 1
            activeCamera = 0;
        }
        else
        {
            gamePlayCameras[2].SendMessage("Activate");
            gamePlayCameras[1].SendMessage("Deactivate");
            gamePlayCameras[0].SendMessage("Deactivate");
            activeCamera = 2;
        }

        // The close-up camera stays off until CreateNewCam uses it after a point.
        charCam.enabled = false;

        GameClass.activeCamera = activeCamera;

        // Scene look for the chosen view: camera 0 shrinks billboard 8, fades billboards 7 and 8
        // to alpha 0.6, shows the building and turns referencePlayer to 90 degrees. The other
        // camera restores full size and alpha, hides the building and uses 270 degrees.
        // RestartGame, RunFinalCameras, NovoSaque and ChangeCamera repeat this same block.
        if (activeCamera == 0)
        {
			billboards[8].transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
            billboards[7].renderer.material.color = new Vector4(billboards[7].renderer.material.color.r, billboards[7].renderer.material.color.g, billboards[7].renderer.material.color.b, 0.6f);
            billboards[8].renderer.material.color = new Vector4(billboards[8].renderer.material.color.r, billboards[8].renderer.material.color.g, billboards[8].renderer.material.color.b, 0.6f);
			postes[0].color = new Vector4(0.0f, 0.0f, 0.0f, 0.25f);
			postes[1].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
			referencePlayer.eulerAngles = new Vector3(0,90,0);
						
			predioAtras.renderer.enabled = true;
            for (int i = 0; i < 2; i++)
            {
                pedestres[i].SetActiveRecursively(false);
            }
        }
        else
        {
			billboards[8].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
            billboards[7].renderer.material.color = new Vector4(billboards[7].renderer.material.color.r, billboards[7].renderer.material.color.g, billboards[7].renderer.material.color.b, 1.0f);
            billboards[8].renderer.material.color = new Vector4(billboards[8].renderer.material.color.r, billboards[8].renderer.material.color.g, billboards[8].renderer.material.color.b, 1.0f);
			postes[0].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
			postes[1].color = new Vector4(0.0f, 0.0f, 0.0f, 0.25f);
            referencePlayer.eulerAngles = new Vector3(0, 270, 0);
			
			predioAtras.renderer.enabled = false;
            for (int i = 0; i < 2; i++)
            {
                pedestres[i].SetActiveRecursively(false);
            }
        }

        billboards[7].renderer.enabled = true;

        // Each billboard is told to face the camera now in use.
        Transform camTransform = (Transform)gamePlayCameras[activeCamera].GetComponent("Transform");

        for (int i = 0; i < billboardsScript.Length; i++)
        {
            billboardsScript[i].cameraToLook = camTransform;
        }

        billboardsScript[7].cameraToLook = camTransform;
        billboardsScript[8].cameraToLook = camTransform;

        // inicia o jogo
        //
        InitializeGame();
    }    

    // Inicialização do jogo
    // Sorteia o confronto entre os jogadores,
	// Cria as instâncias dos bonecos na cena
	// Inicializa estes bonecos.
	public void InitializeGame()
	{
		// inicialização da tela de Versus
		GameClass.FadeVersus = false;
		versusCalled = false;
        // Starts the crowd-whistle loop; PitacosDaTorcida never ends, so it runs as long as this
        // component does.
        StartCoroutine(PitacosDaTorcida());

        // inicializa um array com os números que representa cada jogador na partida atual

        GameClass.isSecretPlayerEnabled = true;

        if (GameClass.isSecretPlayerEnabled)
        {
            GameClass.maxMatchs = 10;
            GameClass.maxRange = 7;
        }
        else
        {
            GameClass.maxMatchs = 6;
            GameClass.maxRange = 6;
        }

        GameClass.matchCount = 0;

        // Slots 0-1 are team 0 and slots 2-3 team 1; the spawn loop reads players[setup[i * 2 +
        // j]].
        int[] setup = new int[4];	// inicialização dos jogadores	

		// Four draws, each repeated until it differs from the earlier ones. With seven characters
		// and four picks, every loop has a free value to land on.
		GameClass.selectedPlayer1 = Random.Range(0, GameClass.maxRange);
		GameClass.selectedPlayer2 = Random.Range(0, GameClass.maxRange);

		GameClass.enemyPlayer1 = Random.Range(0, GameClass.maxRange);
		GameClass.enemyPlayer2 = Random.Range(0, GameClass.maxRange);

		while (GameClass.selectedPlayer2 == GameClass.selectedPlayer1)
			GameClass.selectedPlayer2 = Random.Range(0, GameClass.maxRange);

		while (GameClass.enemyPlayer1 == GameClass.selectedPlayer1 || GameClass.enemyPlayer1 == GameClass.selectedPlayer2)
			GameClass.enemyPlayer1 = Random.Range(0, GameClass.maxRange);

		while (GameClass.enemyPlayer2 == GameClass.selectedPlayer1 || GameClass.enemyPlayer2 == GameClass.selectedPlayer2 ||
			GameClass.enemyPlayer2 == GameClass.enemyPlayer1)
			GameClass.enemyPlayer2 = Random.Range(0, GameClass.maxRange);		
		
		setup [0] = GameClass.selectedPlayer1;
		setup [1] = GameClass.selectedPlayer2;
		setup [2] = GameClass.enemyPlayer1;		
		setup [3] = GameClass.enemyPlayer2;

        // Slot 0 is always human. gameMode 2 also makes slot 2, the first opponent, human, and
        // gameMode 3 makes slot 1, the partner, human; any other mode leaves three computer
        // characters.
        bool[] playIs4Cpu = new bool[4];

        for (int i = 0; i < 4; i++)
        {
            playIs4Cpu[i] = true;
        }

        playIs4Cpu[0] = false;

        if (GameClass.gameMode == 2) // duplas femininas
        {
            playIs4Cpu[2] = false;
        }
        else if (GameClass.gameMode == 3) // mistas
        {
            playIs4Cpu[1] = false;
        }

		// Numbered from 1 for each human character in spawn order and passed to its Initialize.
		int group = 1;

        for (int i = 0; i < 4; i++)
        {
            GameClass.cpu[i] = playIs4Cpu[i];
        }

        // Every entry gets the same six names, and the spawn loop only passes inputNames[0].
        string[][] inputNames = new string[4][]{new string[6], new string[6],
                                                new string[6], new string[6]};

        for (int i = 0; i < 4; i++)
        {
            inputNames[i] = new string[] {"up", "down", "left", "right", "a", "s"};
        }

        // Ponto ends a set when a team has at least 3 points and leads by 2 or more, and Sets = 1
        // means the first set won ends the match.
        int endSetPoints = 3;
		int Sets = 1;                

        GameDifficulty = 1;

        GameClass.gameDifficulty = GameDifficulty;            

		GameClass.BaseError = 1.5f;
        GameClass.victoryCounter = 0;

        // Outside gameMode 2 the opponents are redrawn against the match table; in gameMode 2 they
        // keep the four-way draw above.
        if (GameClass.gameMode != 2)
        {
            // The table marks every pair that contains a selected character, so CanDoMatch rejects
            // those pairs as well as pairs already played.
            GameClass.matchs = InitializeDeathMatch(GameClass.isSecretPlayerEnabled, setup[0], setup[1]);
            GameClass.enemyUniform = Random.Range(0, 7);

            while (GameClass.enemyUniform == GameClass.playerUniform)
            {
                GameClass.enemyUniform = Random.Range(0, 7);
            }

            setup[2] = Random.Range(0, GameClass.maxRange);

            while (setup[2] == GameClass.selectedPlayer1 || setup[2] == GameClass.selectedPlayer2)
            {
                setup[2] = Random.Range(0, GameClass.maxRange);
            }

            setup[3] = Random.Range(0, GameClass.maxRange);

            while (setup[3] == setup[2] || setup[3] == GameClass.selectedPlayer1 || setup[3] == GameClass.selectedPlayer2)
            {
                setup[3] = Random.Range(0, GameClass.maxRange);
            }

            // Redraws both opponents until CanDoMatch accepts the pair. Because the table already
            // rejects pairs with a selected character or equal members, the inner loop only has to
            // keep them distinct. The loop needs at least one unmarked pair left.
            while (!CanDoMatch(setup[2], setup[3], GameClass.matchs))
            {
                setup[2] = Random.Range(0, GameClass.maxRange);
                setup[3] = Random.Range(0, GameClass.maxRange);

                while (setup[3] == setup[2])
                {
                    setup[3] = Random.Range(0, GameClass.maxRange);
                }
            }

            GameClass.enemyPlayer1 = setup[2];
            GameClass.enemyPlayer2 = setup[3];
            // Marks this pair as played so that it is not drawn again until the table is rebuilt.
            GameClass.matchs = RemoveMatch(setup[2], setup[3], GameClass.matchs);
            // The opponents' uniform is drawn from 0 to 5 and redrawn until it differs from the
            // player's uniform.
            GameClass.enemyUniform = Random.Range(0, 6);

            while (GameClass.enemyUniform == GameClass.playerUniform)
            {
                GameClass.enemyUniform = Random.Range(0, 6);
            }
        }

		// inicialização dos jogadores
		{
			// Dresses each character from its uniform number. Uniforms 0 to 2 use the character's
			// own name texture (player * 3 + uniform), and 3 to 5 use the shared NomePlayer[18];
			// shorts are UniformShorts[1] for uniforms 3 and 4 and UniformShorts[0] otherwise.
			int player = GameClass.selectedPlayer1;
			if (player != 6) {	// 6 é o personagem secreto
				ShirtMaterial [player].mainTexture = Uniforms [GameClass.playerUniform];
				switch (GameClass.playerUniform) {
				case 0:
					NameMaterial [player].mainTexture = NomePlayer [player * 3];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				case 1:
					NameMaterial [player].mainTexture = NomePlayer [player * 3 + 1];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				case 2:
					NameMaterial [player].mainTexture = NomePlayer [player * 3 + 2];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				case 3:
					NameMaterial [player].mainTexture = NomePlayer [6 * 3];
					ShortMaterial [player].mainTexture = UniformShorts [1];
					break;
				case 4:
					NameMaterial [player].mainTexture = NomePlayer [6 * 3];
					ShortMaterial [player].mainTexture = UniformShorts [1];
					break;
				case 5:
					NameMaterial [player].mainTexture = NomePlayer [6 * 3];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				}												
			}
			player = GameClass.selectedPlayer2;
			if (player != 6) {	// 6 é o personagem secreto
				ShirtMaterial [player].mainTexture = Uniforms [GameClass.playerUniform];
				switch (GameClass.playerUniform) {
				case 0:
					NameMaterial [player].mainTexture = NomePlayer [player * 3];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				case 1:
					NameMaterial [player].mainTexture = NomePlayer [player * 3 + 1];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				case 2:
					NameMaterial [player].mainTexture = NomePlayer [player * 3 + 2];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				case 3:
					NameMaterial [player].mainTexture = NomePlayer [6 * 3];
					ShortMaterial [player].mainTexture = UniformShorts [1];
					break;
				case 4:
					NameMaterial [player].mainTexture = NomePlayer [6 * 3];
					ShortMaterial [player].mainTexture = UniformShorts [1];
					break;
				case 5:
					NameMaterial [player].mainTexture = NomePlayer [6 * 3];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				}					
			}					
			player = GameClass.enemyPlayer1;
			if (player != 6) {
				ShirtMaterial [player].mainTexture = Uniforms [GameClass.enemyUniform];
				switch (GameClass.enemyUniform) {
				case 0:
					NameMaterial [player].mainTexture = NomePlayer [player * 3];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				case 1:
					NameMaterial [player].mainTexture = NomePlayer [player * 3 + 1];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				case 2:
					NameMaterial [player].mainTexture = NomePlayer [player * 3 + 2];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				case 3:
					NameMaterial [player].mainTexture = NomePlayer [6 * 3];
					ShortMaterial [player].mainTexture = UniformShorts [1];
					break;
				case 4:
					NameMaterial [player].mainTexture = NomePlayer [6 * 3];
					ShortMaterial [player].mainTexture = UniformShorts [1];
					break;
				case 5:
					NameMaterial [player].mainTexture = NomePlayer [6 * 3];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				}					
			}						
			player = GameClass.enemyPlayer2;
			if (player != 6) {	// 6 é o personagem secreto
				ShirtMaterial [player].mainTexture = Uniforms [GameClass.enemyUniform];
				switch (GameClass.enemyUniform) {
				case 0:
					NameMaterial [player].mainTexture = NomePlayer [player * 3];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				case 1:
					NameMaterial [player].mainTexture = NomePlayer [player * 3 + 1];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				case 2:
					NameMaterial [player].mainTexture = NomePlayer [player * 3 + 2];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				case 3:
					NameMaterial [player].mainTexture = NomePlayer [6 * 3];
					ShortMaterial [player].mainTexture = UniformShorts [1];
					break;
				case 4:
					NameMaterial [player].mainTexture = NomePlayer [6 * 3];
					ShortMaterial [player].mainTexture = UniformShorts [1];
					break;
				case 5:
					NameMaterial [player].mainTexture = NomePlayer [6 * 3];
					ShortMaterial [player].mainTexture = UniformShorts [0];
					break;
				}					
			}

			GameClass.endSetPoints = endSetPoints;
			GameClass.Sets = Sets;
			
			// Variáveis que mandam em tudo e definem como as coisas vão se comportar no update						
			GameClass.riseBall = true;
			GameClass.acting = false;
            GameClass.sacando = false;
			// Team 0 serves first with its character 0; team 1's first server is character 1.
			GameClass.teamServing = 0;

			for (int i = 0; i < 2; i++)
			{
				team[i].points = 0;
				team[i].sets = 0;
				team[i].charServing = 0;
			}

            team[1].charServing = 1;

			// Team 0 starts on the negative-x half and team 1 on the positive-x half; ChangeCourt
			// flips both.
			team[0].rightSide = false;
			team[1].rightSide = true;
			
			// Início da ativação da bola
			// Ela sempre aparece sobre a cabeça do objeto "ballmanager"
			ballManagerObject = (GameObject)Instantiate(ballManagerPrefab);
			ballManagerObject.transform.parent = gameObject.transform;
			ballManager = (RENROFENBallManager)ballManagerObject.GetComponent("RENROFENBallManager"); // agora leva o comando da bola
			ballManager.Initialize(new Vector3(9, 3, 0), GameClass.selectedBall);			
			
			// The ball manager faces the same camera as the billboards.
			Transform camTransform = (Transform)gamePlayCameras[GameClass.activeCamera].GetComponent("Transform");
			
			ballManager.cameraToLook = camTransform;
			
			ballManager.scriptRede = (RedeAnimation)rede.GetComponent("RedeAnimation");
            ballManager.cam = objectTrilha;
		   // Fim da ativação da bola

			// Início da ativação dos jogadores
			// Instanciar + Atribuir os personagens da trilha a um objeto + atribuir este personagem ao roteiro pertinente.
			// Definir se é jogador ou IA (pra poder pegar o script diferente e com isso não precisar de switch)			

			int contChar = 0;
			// A scene object named "Camera" is looked up here; CameraScript is then overwritten
			// for each entry of gameCams inside the loop.
			GameObject CameraObject = GameObject.Find("Camera");
			RENROFENCameraControl CameraScript = (RENROFENCameraControl)CameraObject.GetComponent("RENROFENCameraControl");
			
			// -- modo para segurar marca dos bonecos
            GameClass.currentMark = 0;
			for(int j = 0; j < 2; j++)
			{
				GameClass.playerMark[j] = null;
			}			
						
			// teste p/ camera break no versus
			GameClass.inGameState = GameClass.InGameStates.VersusScreen;
			// Fim teste
			for (int i = 0; i < 2; i++) // vai executar uma vez pra cada time
			{
                for (int j = 0; j < 2; j++) // vai executar uma vez pra cada jogador de cada time
                {
                    // Spawn spot: x random in 3 to 7 on the right side or -7 to -3 on the left, y
                    // 0.1, and z = 2.5 - 5j, so character 0 stands at z 2.5 and character 1 at z
                    // -2.5.
                    team[i].jogador[j] = (GameObject)Instantiate(players[setup[i * 2 + j]], new Vector3(team[i].rightSide ? Random.Range(3.0f, 7.0f) : Random.Range(-7.0f, -3.0f), 0.1f, 2.5f + (0 - j) * 5), Quaternion.identity);
                    // The controller learns its character number and the shared ball manager
                    // before Initialize is called below.
                    team[i].manager[j] = (RENROFENController)team[i].jogador[j].GetComponent("RENROFENController");
                    team[i].manager[j].jogador = setup[i * 2 + j];
                    team[i].manager[j].ballManager = ballManager;
					// garanto acesso aos cutactions
					team[i].cutActions[j] = (CutActions)team[i].jogador[j].GetComponent("CutActions");
                    team[i].tTransform[j] = team[i].jogador[j].transform;                    
                    team[i].tTransform[j].parent = gameObject.transform;                   
                    // contChar runs 0 to 3 in the order team 0 char 0, team 0 char 1, team 1 char
                    // 0, team 1 char 1, which is the slot order in every camera's playersArray.
                    for (int h = 0; h < gameCams.Length; h++)
                    {
						CameraScript = (RENROFENCameraControl)gameCams[h].GetComponent("RENROFENCameraControl");
						CameraScript.playersArray[contChar] = team[i].tTransform[j];
                    }

                    // Quality above 0 gives each character its own copy of the shadow caster on
                    // layer 30, following the character; otherwise a copy of sombraRuim follows it
                    // through Seguidor.
                    contChar++;

                   // modificação para sombras dos bonecos (qualidade gráfica diferenciada)
                    if (GameClass.gameQuality > 0)
                            {
                                charShadows[i * 2 + j] = (GameObject)Instantiate(charShadowCaster);
                                  CharacterShadow cShadow = (CharacterShadow)charShadows[i * 2 + j].GetComponent("CharacterShadow");
                                  cShadow.target = team[i].jogador[j];
                                  cShadow.Layer = 30;
                                  cShadow.enabled = true;
                                  Follower seguidor = (Follower)charShadows[i * 2 + j].GetComponent("Follower");
                                  seguidor.target = team[i].tTransform[j];
                                  seguidor.enabled = true;
                            }
                    else {
                                  GameObject charSombra = (GameObject)Instantiate(sombraRuim);
                                  charShadows[i * 2 + j] = charSombra;
                                  Seguidor seguidor = (Seguidor)charSombra.GetComponent("Seguidor");
                                  seguidor.target = team[i].tTransform[j];
                                  seguidor.enabled = true;

                                 }
                    
                    // Adiciona os jogadores que podem participar dos bloqueios.

                    team[i].isIA[j] = playIs4Cpu[i * 2 + j];
					
					// Se o time for IA, o controle dele é do software
					if(team[i].isIA[j])
					{
						team[i].manager[j].Initialize(referenceIA, team[i].rightSide, i, j, ballManager.ballTransform);
					}
					else 
					{	
						team[i].manager[j].Initialize(referencePlayer, inputNames[0], team[i].rightSide, i, j, ballManager.ballTransform, group);
						
						GameClass.playerMark[GameClass.currentMark] = (GameObject)Instantiate(playerMarks[
							GameClass.currentMark],	team[i].tTransform[j].position, team[i].tTransform[j].rotation);
							
						team[i].manager[j].playerMark = GameClass.playerMark[GameClass.currentMark].transform;						
						
						GameClass.currentMark += 1;
						group += 1;
					}					
				}
			}

			// Avisa para um jogador de cada time que o outro jogador de seu time é IA,
			// caso verdadeiro, habilita o comportamento que permite ele atacar toda a sua quadra.
			for(int i = 0; i < 2; i++)
			{				
				for(int j = 0; j < 2; j++)
				{					
					// Each character is told whether its partner is computer-controlled;
					// Mathf.Abs(j - 1) is the partner's index.
					team[i].manager[j].SetDuplaIA(team[i].isIA[Mathf.Abs(j - 1)]);
				}
			}
						
			// Fim da ativação dos jogadores
			
			// Ativação dos cutscenes
			//
			// informa pra classe o trasnform da bola.
			BroadcastMessage("SetBall", ballManager.ballTransform);
            replayCameraNaBola.SendMessage("SetTarget", ballManager);						
			// Fim da ativação dos cutscenes
		}

        // ativa os scripts das cameras
        for (int j = 0; j < gameCams.Length; j++)
        {
            // The gameplay camera scripts start following only after the characters and ball
            // exist.
            RENROFENCameraControl CameraScript = (RENROFENCameraControl)gameCams[j].GetComponent("RENROFENCameraControl");
            CameraScript.running = true;
        }

        BroadcastMessage("SetCameraTarget", ballManager.ballTransform);
        // replayCams is looked up on this same GameObject and reused by NovoSaque and changeTeam.
        replayCams = (CameraManager)GetComponent("CameraManager");
        replayCams.EnableCams();
	}

    void Patrocinador()
    {

    }

    /// <summary>
    /// Loops for the life of the component. On frames where play is running and the whistle source
    /// is silent, it waits 5 to 20 seconds and plays a clip. The state is not checked again after
    /// the wait, so the clip can start after play has stopped.
    /// </summary>
    IEnumerator PitacosDaTorcida()
    {
        while (true)
        {
            if (GameClass.inGameState == GameClass.InGameStates.InPlay && !pitacosDaTorcida.audio.isPlaying)
            {
                yield return new WaitForSeconds(Random.Range(5.0f, 20.0f));
                // randomiza os assovios da torcida
                pitacosDaTorcida.audio.clip = soundsToPlay[Random.Range(7, 8)];
                pitacosDaTorcida.audio.Play();
                yield return 0;
            }

            yield return 0;
        }
    }

    // função chamada do menu
	public void resetGame()
	{
		// zera contadores de vitória e partida
        GameClass.matchCount = 0;
        // Restarts the tournament after a menu choice: counters go to zero, the match table is
        // rebuilt and RestartGame sets up the next match.
        GameClass.victoryCounter = 0;

        // não permite que o jogador enfrente o "personagem escondido" por torneio
        if (GameClass.isSecretPlayerEnabled && !GameClass.canPlayWithSecretPlayer)
        {
            // The secret character leaves the table until canPlayWithSecretPlayer is set, which
            // PlayerVictory does after a win over a pair that contains character 6.
            GameClass.isSecretPlayerEnabled = false;
            GameClass.maxMatchs = 6;
            GameClass.maxRange = 6;
        }

        // o torneio recomeça: todas as duplas voltam para a tabela
        GameClass.matchs = InitializeDeathMatch(GameClass.isSecretPlayerEnabled, GameClass.selectedPlayer1, GameClass.selectedPlayer2);
		
		//conta tempo para liberar tela de versus
		StartCoroutine(RestartGame());
	}

    // função chamada do menu
    public void changeTeam()
    {
        // Tears the match down and reloads scene 0. Setting Stoped first makes OnGUI and Ponto
        // ignore the match while objects are destroyed.
        GameClass.inGameState = GameClass.InGameStates.Stoped;

        // zera contadores de vitória e partida
        GameClass.matchCount = 0;

        for (int i = 0; i < 2; i++)
        {
            team[i].points = 0;
            team[i].sets = 0;
            team[i].charServing = 0;
        }

        team[0].rightSide = false;
        team[1].rightSide = true;

        int teste = GameClass.victoryCounter;

        if (teste > 8)
        {
            teste = 8;
        }

		for (int j = 0; j < gameCams.Length; j++)
		{
			// Camera scripts stop before the characters they follow are destroyed.
			camScript = (RENROFENCameraControl)gameCams[j].GetComponent("RENROFENCameraControl");
			camScript.running = false;
		}
        replayCams.DisableCams();
        hud.SaiDerrotaScreen();

        GameClass.running = false;
        for (int j = 0; j < 4; j++)
        {
            // All four shadow slots are destroyed, because InitializeGame filled all four.
            Destroy(charShadows[j]);
        }

        // The ball is switched off and destroyed before the level reload, along with the HUD game
        // screen.
        ballManager.ativo = false;
        ballManager.DestroiBola();
        hud.ExitGame();

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                Destroy(team[i].jogador[j]);
            }

            // Destroys the human marks; with one human, slot 1 stays null.
            Destroy(GameClass.playerMark[i]);
        }

		Application.LoadLevel (0);
    }

    // função chamada do menu
    public void closeGame()
    {
        // Same teardown as changeTeam, followed by a reload of scene 0, but the ball, the human
        // marks, replayCams and the HUD game screen are left to the reload.
        GameClass.inGameState = GameClass.InGameStates.Stoped;

        // zera contadores de vitória e partida
        GameClass.matchCount = 0;

        for (int i = 0; i < 2; i++)
        {
            team[i].points = 0;
            team[i].sets = 0;
            team[i].charServing = 0;
        }

        team[0].rightSide = false;
        team[1].rightSide = true;

        for (int j = 0; j < 4; j++)
        {
            Destroy(charShadows[j]);
        }

		for (int i = 0; i < 2; i++)
        {
        	for (int j = 0; j < 2; j++)
            {
            	Destroy(team[i].jogador[j]);
            }
        }


		int teste = GameClass.victoryCounter;
			
		if (teste > 8)
		{
			teste = 8;
		}
		
		for (int j = 0; j < gameCams.Length; j++)
		{
			camScript = (RENROFENCameraControl)gameCams[j].GetComponent("RENROFENCameraControl");
			camScript.running = false;
		}		
        hud.SaiDerrotaScreen();     

        GameClass.running = false;
        Application.LoadLevel(0);
    }

	private void ExitGame()
	{
		Application.LoadLevel (0);
	}

    public void SendToRanking(string playerName, string email)
    {
        if (playerName.Length > 0)
        {
        }
    }

	// prepara o jogo para o jogador jogar novamente
	IEnumerator RestartGame()
	{			
        // Builds the next match in place after PlayerVictory or resetGame. It picks a camera,
        // waits for the ball to settle, sets difficulty and opponents, replaces the four
        // characters, resets replay recording, then sets VersusScreen.
        int cam;
        // Same random camera pick as in Start; the two HUD camera icons are also tinted, at alpha
        // 0.5 for the chosen camera and 0.25 for the other.
        cam = Random.Range(0, 2);
        if (cam == 1)
        {
            gamePlayCameras[2].SendMessage("Deactivate");
            gamePlayCameras[1].SendMessage("Deactivate");
            gamePlayCameras[0].SendMessage("Activate");
            activeCamera = 0;
            cam1.color = new Vector4(cam1.color.r, cam1.color.g, cam1.color.b, 0.5f);
            cam2.color = new Vector4(cam2.color.r, cam2.color.g, cam2.color.b, 0.25f);
        }
        else
        {
            gamePlayCameras[2].SendMessage("Activate");
            gamePlayCameras[1].SendMessage("Deactivate");
            gamePlayCameras[0].SendMessage("Deactivate");
            activeCamera = 2;
            cam1.color = new Vector4(cam1.color.r, cam1.color.g, cam1.color.b, 0.25f);
            cam2.color = new Vector4(cam2.color.r, cam2.color.g, cam2.color.b, 0.5f);
        }

        GameClass.activeCamera = activeCamera;

        if (activeCamera == 0)
        {
            billboards[8].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            billboards[7].renderer.material.color = new Vector4(billboards[7].renderer.material.color.r, billboards[7].renderer.material.color.g, billboards[7].renderer.material.color.b, 0.6f);
            billboards[8].renderer.material.color = new Vector4(billboards[8].renderer.material.color.r, billboards[8].renderer.material.color.g, billboards[8].renderer.material.color.b, 0.6f);
            postes[0].color = new Vector4(0.0f, 0.0f, 0.0f, 0.25f);
            postes[1].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
            predioAtras.renderer.enabled = true;
            referencePlayer.eulerAngles = new Vector3(0, 90, 0);
            for (int i = 0; i < 2; i++)
            {
                pedestres[i].SetActiveRecursively(false);
            }
        }
        else
        {
            billboards[8].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            billboards[7].renderer.material.color = new Vector4(billboards[7].renderer.material.color.r, billboards[7].renderer.material.color.g, billboards[7].renderer.material.color.b, 1.0f);
            billboards[8].renderer.material.color = new Vector4(billboards[8].renderer.material.color.r, billboards[8].renderer.material.color.g, billboards[8].renderer.material.color.b, 1.0f);
            postes[0].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
            postes[1].color = new Vector4(0.0f, 0.0f, 0.0f, 0.25f);
            predioAtras.renderer.enabled = false;
            referencePlayer.eulerAngles = new Vector3(0, 270, 0);
            for (int i = 0; i < 2; i++)
            {
                pedestres[i].SetActiveRecursively(false);
            }
        }

        billboards[7].renderer.enabled = true;

        Transform camTransform = gamePlayCameras[GameClass.activeCamera].transform;

        for (int i = 0; i < billboardsScript.Length; i++)
        {
            billboardsScript[i].cameraToLook = camTransform;
        }

        billboardsScript[7].cameraToLook = camTransform;
        billboardsScript[8].cameraToLook = camTransform;

        charCam.enabled = false;
        ballManager.cameraToLook = (Transform)gamePlayCameras[GameClass.activeCamera].GetComponent("Transform");

        // FadeVersus true is passed to hud.EntraVersus for every match after the first.
        GameClass.FadeVersus = true;
        versusCalled = false;

        string[][] inputNames = new string[4][]{new string[6], new string[6],
                                                new string[6], new string[6]};

        for (int i = 0; i < 4; i++)
        {
            inputNames[i] = new string[] {"up", "down", "left", "right", "a", "s"};
        }

        ballManager.DestroyRachaduras();

        // espera a bola parar antes de montar a nova partida
        while (ballManager.ball.ballMoving || ballManager.ball.pointScored)
        {
            // Checks once per frame; the rebuild waits until the ball is neither moving nor in a
            // scored state.
            yield return 0;
        }

        // Difficulty rises only on exact victory counts: 2 gives 2, 4 gives 3, 6 gives 4 and 8
        // gives 5. Any other count keeps the previous value, so 3 victories stay at 2.
        switch (GameClass.victoryCounter)
        {
            case 2:
                GameDifficulty = 2;
                break;
            case 4:
                GameDifficulty = 3;
                break;
            case 6:
                GameDifficulty = 4;
                break;
            case 8:
                GameDifficulty = 5;
                break;
        }

        GameClass.gameDifficulty = GameDifficulty;

        // Once matchCount reaches maxMatchs, or from the second victory on, the table is rebuilt
        // with the secret character included. That makes 10 matches for the 5 remaining
        // characters, C(5,2) = 10, while without it 4 characters give C(4,2) = 6.
        if (GameClass.matchCount >= GameClass.maxMatchs || GameClass.victoryCounter >= 2)
        {
            GameClass.isSecretPlayerEnabled = true;
            GameClass.matchCount = 0;
            GameClass.maxMatchs = 10;
            GameClass.maxRange = 7;
            GameClass.matchs = InitializeDeathMatch(GameClass.isSecretPlayerEnabled, GameClass.selectedPlayer1, GameClass.selectedPlayer2);
        }

        // In gameMode 2 the same opponents are used again.
        if (GameClass.gameMode != 2)
        {
            int[] enemies = new int[2];

            // At exactly 2 victories character 6 is put in the first opponent slot. The table was
            // just rebuilt with character 6 at 907, so a pair with 6 and another unselected
            // character passes CanDoMatch on its first check.
            if (GameClass.victoryCounter == 2)
            {
                enemies[0] = 6;
            }
            else
            {
                enemies[0] = Random.Range(0, GameClass.maxRange);
            }

            // Redraw only if the forced or drawn first opponent is one of the player's characters.
            while (enemies[0] == GameClass.selectedPlayer1 || enemies[0] == GameClass.selectedPlayer2)
            {
                enemies[0] = Random.Range(0, GameClass.maxRange);
            }

            enemies[1] = Random.Range(0, GameClass.maxRange);

            while (enemies[1] == enemies[0] || enemies[1] == GameClass.selectedPlayer1 || enemies[1] == GameClass.selectedPlayer2)
            {
                enemies[1] = Random.Range(0, GameClass.maxRange);
            }

            while (!CanDoMatch(enemies[0], enemies[1], GameClass.matchs))
            {
                enemies[0] = Random.Range(0, GameClass.maxRange);

                while (enemies[0] == GameClass.selectedPlayer1 || enemies[0] == GameClass.selectedPlayer2)
                {
                    enemies[0] = Random.Range(0, GameClass.maxRange);
                }

                enemies[1] = Random.Range(0, GameClass.maxRange);

                while (enemies[1] == enemies[0] || enemies[1] == GameClass.selectedPlayer1 || enemies[1] == GameClass.selectedPlayer2)
                {
                    enemies[1] = Random.Range(0, GameClass.maxRange);
                }
            }

            GameClass.enemyPlayer1 = enemies[0];
            GameClass.enemyPlayer2 = enemies[1];
            GameClass.matchs = RemoveMatch(enemies[0], enemies[1], GameClass.matchs);
        }

        // Human groups are numbered again from 1 for the new spawn.
        int group = 1;

        // Variáveis que mandam em tudo e definem como as coisas vão se comportar no update						
        GameClass.riseBall = true;
        GameClass.acting = false;
        GameClass.sacando = false;
        GameClass.teamServing = 0;

        for (int i = 0; i < 2; i++)
        {
            team[i].points = 0;
            team[i].sets = 0;
            team[i].charServing = 0;
        }

        team[0].rightSide = false;
        team[1].rightSide = true;

        // The old shadows go now and new ones are created in the spawn loop.
        for (int j = 0; j < 4; j++)
        {
            Destroy(charShadows[j]);
        }

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                // Animations are stopped on the old characters before they are destroyed below.
                team[i].jogador[j].animation.Stop();
            }
        }

        RENROFENCameraControl CameraScript;

        for (int j = 0; j < gameCams.Length; j++)
        {
            CameraScript = (RENROFENCameraControl)gameCams[j].GetComponent("RENROFENCameraControl");
            CameraScript.running = false;
        }

        // Also destroys the human marks; playerMark is cleared and refilled in the spawn loop.
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                Destroy(team[i].jogador[j]);
            }

            Destroy(GameClass.playerMark[i]);
        }

        int[] setup = new int[4];
        setup[0] = GameClass.selectedPlayer1;
        setup[1] = GameClass.selectedPlayer2;
        setup[2] = GameClass.enemyPlayer1;
        setup[3] = GameClass.enemyPlayer2;

        // Destroy takes effect at the end of the frame, so waiting one frame gets rid of the old
        // characters and marks before new ones are instantiated.
        yield return 0;

        int counter = 0;

		// -- modo para segurar marca dos bonecos
        GameClass.currentMark = 0;
		for(int j = 0; j < 2; j++)
		{
			GameClass.playerMark[j] = null;
		}

        // Only the opponents are dressed again; the player's characters keep the materials set in
        // InitializeGame.
        GameClass.enemyUniform = Random.Range(0, 6);

        while (GameClass.enemyUniform == GameClass.playerUniform)
        {
            GameClass.enemyUniform = Random.Range(0, 6);
        }

        // uniforme dos inimigos
        int player = GameClass.enemyPlayer1;
        if (player != 6) {	// 6 é o personagem secreto
            ShirtMaterial [player].mainTexture = Uniforms [GameClass.enemyUniform];
            switch (GameClass.enemyUniform) {
            case 0:
                NameMaterial [player].mainTexture = NomePlayer [player * 3];
                ShortMaterial [player].mainTexture = UniformShorts [0];
                break;
            case 1:
                NameMaterial [player].mainTexture = NomePlayer [player * 3 + 1];
                ShortMaterial [player].mainTexture = UniformShorts [0];
                break;
            case 2:
                NameMaterial [player].mainTexture = NomePlayer [player * 3 + 2];
                ShortMaterial [player].mainTexture = UniformShorts [0];
                break;
            case 3:
                NameMaterial [player].mainTexture = NomePlayer [6 * 3];
                ShortMaterial [player].mainTexture = UniformShorts [1];
                break;
            case 4:
                NameMaterial [player].mainTexture = NomePlayer [6 * 3];
                ShortMaterial [player].mainTexture = UniformShorts [1];
                break;
            case 5:
                NameMaterial [player].mainTexture = NomePlayer [6 * 3];
                ShortMaterial [player].mainTexture = UniformShorts [0];
                break;
            }
        }
        player = GameClass.enemyPlayer2;
        if (player != 6) {	// 6 é o personagem secreto
            ShirtMaterial [player].mainTexture = Uniforms [GameClass.enemyUniform];
            switch (GameClass.enemyUniform) {
            case 0:
                NameMaterial [player].mainTexture = NomePlayer [player * 3];
                ShortMaterial [player].mainTexture = UniformShorts [0];
                break;
            case 1:
                NameMaterial [player].mainTexture = NomePlayer [player * 3 + 1];
                ShortMaterial [player].mainTexture = UniformShorts [0];
                break;
            case 2:
                NameMaterial [player].mainTexture = NomePlayer [player * 3 + 2];
                ShortMaterial [player].mainTexture = UniformShorts [0];
                break;
            case 3:
                NameMaterial [player].mainTexture = NomePlayer [6 * 3];
                ShortMaterial [player].mainTexture = UniformShorts [1];
                break;
            case 4:
                NameMaterial [player].mainTexture = NomePlayer [6 * 3];
                ShortMaterial [player].mainTexture = UniformShorts [1];
                break;
            case 5:
                NameMaterial [player].mainTexture = NomePlayer [6 * 3];
                ShortMaterial [player].mainTexture = UniformShorts [0];
                break;
            }
        }

        for (int i = 0; i < 2; i++) // vai executar uma vez pra cada time
        {
            for (int j = 0; j < 2; j++) // vai executar uma vez pra cada jogador de cada time
            {
                // Same spawn spots and wiring as in InitializeGame, using the new opponent numbers
                // in setup.
                team[i].jogador[j] = (GameObject)Instantiate(players[setup[i * 2 + j]], new Vector3(team[i].rightSide ? Random.Range(3.0f, 7.0f) : Random.Range(-7.0f, -3.0f), 0.1f, 2.5f + (0 - j) * 5), Quaternion.identity);
                team[i].manager[j] = (RENROFENController)team[i].jogador[j].GetComponent("RENROFENController");
                team[i].manager[j].jogador = setup[i * 2 + j];
                team[i].manager[j].ballManager = ballManager;
				// garanto acesso aos cutactions
				team[i].cutActions[j] = (CutActions)team[i].jogador[j].GetComponent("CutActions");
				
                team[i].tTransform[j] = team[i].jogador[j].transform;
                team[i].tTransform[j].parent = gameObject.transform;
                for (int h = 0; h < gameCams.Length; h++)
                {
					CameraScript = (RENROFENCameraControl)gameCams[h].GetComponent("RENROFENCameraControl");
					CameraScript.playersArray[counter] = team[i].tTransform[j];
                }
                counter++;

                // modificação para sombras dos bonecos (qualidade gráfica diferenciada)
                if (GameClass.gameQuality > 0)
                {
                    charShadows[i * 2 + j] = (GameObject)Instantiate(charShadowCaster);
                    CharacterShadow cShadow = (CharacterShadow)charShadows[i * 2 + j].GetComponent("CharacterShadow");
                    cShadow.target = team[i].jogador[j];
                    cShadow.Layer = 30;
                    cShadow.enabled = true;
                    Follower seguidor = (Follower)charShadows[i * 2 + j].GetComponent("Follower");
                    seguidor.target = team[i].tTransform[j];
                    seguidor.enabled = true;
                }
                else
                {
                    GameObject charSombra = (GameObject)Instantiate(sombraRuim);
                    charShadows[i * 2 + j] = charSombra;
                    Seguidor seguidor = (Seguidor)charSombra.GetComponent("Seguidor");
                    seguidor.target = team[i].tTransform[j];
                    seguidor.enabled = true;
                }

                // Human or computer roles come from GameClass.cpu, saved by InitializeGame, so
                // they carry over from match to match.
                team[i].isIA[j] = GameClass.cpu[i * 2 + j];

                // Se o time for IA, o controle dele é do software
                if (team[i].isIA[j])
                {
                    team[i].manager[j].Initialize(referenceIA, team[i].rightSide, i, j, ballManager.ballTransform);
                }
                else
                {
                    team[i].manager[j].Initialize(referencePlayer, inputNames[0], team[i].rightSide, i, j, ballManager.ballTransform, group);

                    GameClass.playerMark[GameClass.currentMark] = (GameObject)Instantiate(playerMarks[
                                                                    GameClass.currentMark], team[i].tTransform[j].position, team[i].tTransform[j].rotation);

                    team[i].manager[j].playerMark = GameClass.playerMark[GameClass.currentMark].transform;

                    GameClass.currentMark += 1;
                    group += 1;
                }
            }
        }

        // Avisa para um jogador de cada time que o outro jogador de seu time é IA,
        // caso verdadeiro, habilita o comportamento que permite ele atacar toda a sua quadra.
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                team[i].manager[j].SetDuplaIA(team[i].isIA[Mathf.Abs(j - 1)]);
            }
        }

        // informa pra classe o trasnform da bola.
        BroadcastMessage("SetBall", ballManager.ballTransform);

        // The final-match music is replaced by track 2, stopped and set to loop.
        objectTrilha.audio.clip = trilhasFinais[2];
        objectTrilha.audio.Stop();
        objectTrilha.audio.loop = true;

        // The ball manager and every controller get playingReplay set for one frame, then
        // StopReplay and recordReplay on. The new objects go through the same replay stop that
        // NovoSaque performs after a point.
        ballManager.playingReplay = true;

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                team[i].manager[j].playingReplay = true;
            }
        }

        yield return 0;

        ballManager.StopReplay();
        ballManager.recordReplay = true;

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                team[i].manager[j].StopReplay();
                team[i].manager[j].recordReplay = true;
            }
        }

        // Camera scripts start again now that their playersArray points at the new characters.
        for (int j = 0; j < gameCams.Length; j++)
        {
            CameraScript = (RENROFENCameraControl)gameCams[j].GetComponent("RENROFENCameraControl");
            CameraScript.running = true;
        }

        hud.SaiVictoryScreen();
        hud.SaiDerrotaScreen();

        // The next Update sees VersusScreen and starts EnterVersusScreen, which leads to
        // CallService.
        GameClass.inGameState = GameClass.InGameStates.VersusScreen;
    }

    void OnGUI()
    {
        // Refreshes both score texts and the HUD point counters on every GUI event while a match
        // is active.
        if (GameClass.inGameState != GameClass.InGameStates.Stoped)
        {
            for (int i = 0; i < 2; i++)
            {
                HUD_points[i].text = team[i].points.ToString();
                Hex_text[i].text = team[i].points.ToString();
                hud.pointScript.nPoints[i] = team[i].points;
            }
        }
    }

    void Update()
    {
        // width and height are refreshed every frame, although only NovoSaque reads them.
        GameClass.gameTime += Time.deltaTime;

        if (Screen.fullScreen)
        {
            width = Screen.currentResolution.width;
            height = Screen.currentResolution.height;
        }
        else
        {
            width = Screen.width;
            height = Screen.height;
        }

        switch (GameClass.inGameState)
        {
            // Entered once per serve with acting false. That first frame places the server, starts
            // the serve action and puts the ball in the hand; later frames, until sacando is set,
            // keep placing the ball at the hand through PutBall.
            case GameClass.InGameStates.CallService:
                if (!GameClass.acting)
                {
                    Vector3 servePosition = Vector3.zero;

                    // Normally the server stands 2 units behind the baseline at a random z within
                    // ±courtRef.z. If courtRef.x were 8, that would be x = 10 on the right side
                    // and -10 on the left. When SacarDeNovo set ignorePosition, the server keeps
                    // its current z.
                    if (!GameClass.ignorePosition)
                    {
                        if (team[GameClass.teamServing].rightSide)
                        {
                            servePosition = new Vector3(Mathf.Abs(GameClass.courtRef.x) + 2.0f, 0.0f, Random.Range(-GameClass.courtRef.z, GameClass.courtRef.z));
                        }
                        else
                        {
                            servePosition = new Vector3(-Mathf.Abs(GameClass.courtRef.x) - 2.0f, 0.0f, Random.Range(-GameClass.courtRef.z, GameClass.courtRef.z));
                        }
                    }
                    else if (team[GameClass.teamServing].charServing == 0 || team[GameClass.teamServing].charServing == 1)
                    {
                        Vector3 serverPosition = team[GameClass.teamServing].tTransform[team[GameClass.teamServing].charServing].position;

                        if (team[GameClass.teamServing].rightSide)
                        {
                            servePosition = new Vector3(Mathf.Abs(GameClass.courtRef.x) + 2.0f, 0.0f, serverPosition.z);
                        }
                        else
                        {
                            servePosition = new Vector3(-Mathf.Abs(GameClass.courtRef.x) - 2.0f, 0.0f, serverPosition.z);
                        }
                    }

                    // The server is moved at once, then given the Saque action at that spot with
                    // the "idleSaque" idle.
                    team[GameClass.teamServing].tTransform[team[GameClass.teamServing].charServing].position = servePosition;

                    team[GameClass.teamServing].manager[team[GameClass.teamServing].charServing].Action
                        (((int)Actions.Saque), servePosition, new Vector3(0.0f, 1.0f, 0.0f));
                    team[GameClass.teamServing].manager[team[GameClass.teamServing].charServing].idle = "idleSaque";

                    Vector3 handPosition = team[GameClass.teamServing].manager[team[GameClass.teamServing].charServing].handReference.position;
                    // Action 8 is PutBall in Actions; the ball is placed at the server's hand.
                    ballManager.Action(8, handPosition, team[GameClass.teamServing].touchs, 0.0f, 0.0f, -1);

                    // acting true sends later frames to the else branch. Both team acting flags
                    // are cleared, and the server's partner is flagged with duplaSacando.
                    GameClass.acting = true;
                    team[0].acting = false;
                    team[1].acting = false;
                    team[GameClass.teamServing].manager[Mathf.Abs(team[GameClass.teamServing].charServing - 1)].duplaSacando = true;
                }
                else if (!GameClass.sacando)
                {
                    Vector3 handPosition = team[GameClass.teamServing].manager[team[GameClass.teamServing].charServing].handReference.position;
                    ballManager.Action(8, handPosition, team[GameClass.teamServing].touchs, 0.0f, 0.0f, -1);
                }
                break;
            // Each frame the ground marker follows the ball's landing point, and the team on whose
            // half the stored landing point lies becomes the acting team.
            case GameClass.InGameStates.InPlay:
                ballTarget.position = new Vector3(ballManager.ball.finalPoint.x, -0.1914117f, ballManager.ball.finalPoint.z);

                int teamAct = CheckTeamToAct(GameClass.ballFinalPoint.x);
                int otherTeam = Mathf.Abs(teamAct - 1);

                // On the first frame a team becomes acting, the other team is arranged, unless one
                // of its characters is in the air.
                if (!team[teamAct].acting)
                {
                    team[teamAct].acting = true;

                    if (!team[otherTeam].manager[0].jumping && !team[otherTeam].manager[1].jumping)
                    {
                        OtherArrange(otherTeam);
                    }
                }

                // PlayerID was chosen by NewBallPosition. Once Char marks it arrived (action 12),
                // it presses A every frame until a touch clears b_cheguei.
                if (team[teamAct].b_cheguei[PlayerID])
                {
                    team[teamAct].manager[PlayerID].PressAButton(team[teamAct].touchs, team[otherTeam].quadrantes[0],
                                team[otherTeam].quadrantes[1], GameDifficulty, ballManager.ballTransform.position.y);
                }
                break;
            case GameClass.InGameStates.VersusScreen:
                // versusCalled keeps the versus coroutine from starting again on the frames before
                // it changes the state.
                if (!versusCalled)
                {
                    versusCalled = true;
                    StartCoroutine(EnterVersusScreen());
                }
                break;
        }
    }

    /// <summary>
    /// For a computer character, sends it with IADontGo to a random spot away from its partner. z
    /// is 0.5 to 4 when the partner's z is negative and -4 to -0.5 otherwise, so a partner at z =
    /// -2 sends this character to positive z. x is 0.9 to 1.2 from the net after one touch or 1 to
    /// 6 otherwise, negated on the left side.
    /// </summary>
    public void SaiDai(int tt, int jj) {
        if (team[tt].manager[jj].isIA)
        {
            float A;
            A = 0;
            int otherPlayer = Mathf.Abs(jj - 1);
            float limit;

            // With a computer partner and fewer than two touches, the partner's target is used
            // instead of its current position.
            if (team[tt].isIA[otherPlayer] && team[tt].touchs < 2)
            {
                limit = team[tt].manager[otherPlayer].target.z;
            }
            else
            {
                limit = team[tt].tTransform[otherPlayer].position.z;
            }

            if (limit < 0)
            {
                A = Random.Range(0.5f, 4);
            }
            else
            {
                A = Random.Range(-4, -0.5f);
            }
            float B;

            if (team[tt].touchs == 1)
            {
                if (team[tt].rightSide)
                {
                    B = Random.Range(0.9f, 1.2f);
                }
                else
                {
                    B = Random.Range(-0.9f, -1.2f);
                }
            }
            else if (team[tt].rightSide)
            {
                B = Random.Range(1.0f, 6.0f);
            }
            else
            {
                B = Random.Range(-6.0f, -1.0f);
            }
            // Skipped when the partner made the last touch (encoded tt * 2 + partner) or when play
            // is not running.
            if ((((tt * 2) + otherPlayer) != GameClass.lastCharTouch) && (GameClass.inGameState == GameClass.InGameStates.InPlay))
            {
                team[tt].manager[jj].Action(7, new Vector3(B, 0, A), new Vector3(0.0f, 1.0f, 0.0f));
            }
        }
    }

    IEnumerator EnterVersusScreen()
    {
        // The first match passes FadeVersus false; it is then set true for later matches.
        hud.EntraVersus(GameClass.selectedPlayer1,GameClass.selectedPlayer2,GameClass.enemyPlayer1,GameClass.enemyPlayer2,GameClass.FadeVersus);
        GameClass.FadeVersus = true;

        versusScreen.audio.Play();

        // The versus screen holds for 1.8 seconds before the serve state begins.
        yield return new WaitForSeconds(1.8f);

        hud.SaiVersus();
        audio.Play();
        StartCoroutine(PlayTorcidaAudio());
        GameClass.inGameState = GameClass.InGameStates.CallService;
        // Cleared after the state change, so Update will not start the coroutine again in
        // CallService.
        versusCalled = false;
    }
	
	IEnumerator PlayTorcidaAudio()
	{
		// After 1 second the crowd loop starts silent. Its volume then rises by 0.2 per second
		// until it reaches 0.1, which takes about 0.5 seconds, and the last line pins it at
		// exactly 0.1.
		yield return new WaitForSeconds(1.0f);
		
		texturaDeTorcida.audio.volume = 0f;
		texturaDeTorcida.audio.Play();
		
		while (texturaDeTorcida.audio.volume < 0.1f)
		{
			texturaDeTorcida.audio.volume += (Time.deltaTime * 0.2f);
			yield return 0;
		}
		
		texturaDeTorcida.audio.volume = 0.1f;
	}

    /// <summary>
    /// Maps a landing x to the team that must play it: positive x is the right half, owned by
    /// whichever team has rightSide. With team 0 on the left, x = 3 gives team 1; if the ball will
    /// hit the net the sign flips, so the same ball gives team 0. An x of exactly 0 counts as the
    /// negative half.
    /// </summary>
    int CheckTeamToAct(float finalBallXPoint)
    {
        if (ballManager.ball.willHitNet)
        {
            finalBallXPoint *= -1.0f;
        }

        if (finalBallXPoint > 0.0f)
        {
            if (team[0].rightSide)
            {
                return 0;
            }

            return 1;
        }

        if (team[0].rightSide)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Horizontal distance that ignores y; for example (0,5,0) and (3,0,4) are 5 apart.
    /// </summary>
    float Distance2d(Vector3 pos1, Vector3 pos2)
    {
        float dist = 0.0f;
        dist = (pos1.x - pos2.x) * (pos1.x - pos2.x);
        dist += (pos1.z - pos2.z) * (pos1.z - pos2.z);
        dist = Mathf.Sqrt(dist);
        return dist;
    }

    /// <summary>
    /// Decides what a character may do now, given the pressed button in action, and returns an
    /// Actions code or -1. teta is the horizontal distance to the ball and deltaY the height gap.
    /// The distance bands (&lt;1, &lt;1.7, &lt;2.3, &lt;4) and height bands are tested in order, so
    /// where bands overlap the first one wins.
    /// </summary>
    int CanTouchBall(int charId, int teamId, int action) {
        Vector3 bVector = ballManager.ballTransform.position;
        Vector3 bBall = ballManager.ball.finalPoint;
        Vector3 jVector = team[teamId].tTransform[charId].position;
		
        float teta = Distance2d(bVector, jVector);
		float deltaY = Mathf.Abs(bVector.y - jVector.y);
		
        float vnrm = ballManager.ball.currentAngle;
		
        Vector3 aux;
		
        aux = new Vector3(bVector.x, 0.0f, bVector.z) - new Vector3(jVector.x, 0.0f, jVector.z);
        
        Vector3 forAux = team[teamId].tTransform[charId].TransformDirection(Vector3.forward);
        // Angle between the character's forward direction and the horizontal direction to the
        // ball; under 90 degrees means the ball is in front of it.
        float angSen2 = Vector3.Angle(forAux, aux);

        Vector3 aux2 = new Vector3(bVector.x, 0.0f, bVector.z) - new Vector3(jVector.x, 0.0f, jVector.z);
        float angSen = Vector3.Angle(aux2, team[teamId].tTransform[charId].TransformDirection(Vector3.forward));

        // The serving team cannot touch the ball before anyone has touched its serve.
        if (teamId == GameClass.teamServing && GameClass.lastCharTouch == -1)
        {
            return -1;
        }

        // Only the team on whose half the ball will land may touch it. The ball must also be on
        // the same side of x = 0 as its landing point (the product of the two x values is
        // non-negative), unless someone has already touched it.
        if (teamId == CheckTeamToAct(bBall.x))
        {            
            if ((bVector.x * bBall.x >= 0 || GameClass.lastCharTouch != -1))
            {
                // Below a currentAngle of 1.1 nothing is allowed.
                if (vnrm > 1.1f)
                {
					// estiver perto:
                    if (teta < 1.0f)
                    {
                    	// e estiver alto
                        if ((bVector.y > 5.5f && bVector.y < 6.0f))
                        {
                            // Pulo is granted only with the ball between 5.5 and 6 high, after the
                            // first touch, for button 2, and to a character that is still on the
                            // ground.
                            if(team[teamId].touchs >= 1 && action == 2 && !team[teamId].manager[charId].jumping)
                            {    
                                return 2; // Preparar Bloqueio.
                            }
                        }   // se não, se ele estiver em uma altura razoavel.
                        else if (deltaY > 2.4f && deltaY < 3.6f)
                        {
                            // A gap of 2.4 to 3.6 is checked before the 2.35 to 2.9 band. A gap of
                            // 2.5 therefore lands here, and only gaps in (2.35, 2.4] reach the
                            // next band.
                            if (action == 1)
                            {
                                if (team[teamId].manager[charId].jumping)
                                {                                       
                                    return 3; // Blocar
                                }                          
                            }
                            else
                            {
                                // With button 2, a jumping character gets Largadinha (18) and a
                                // grounded one Toque (0).
                                if (team[teamId].manager[charId].jumping)
                                {                                 
                                    return 18;
                                }

                                // manchete
                                return 0;
                            }
                        }
                        else if (deltaY < 2.9f && deltaY > 2.35f)
                        {
                            // With button 1, a jumping character with currentAngle under 2 gets
                            // Cortada (3). A grounded one gets Toque if the ball is in front and
                            // angVelocity is under 2.
                            if (action == 1)
                            {
                                int moe = Random.Range(0, 100);

                                if (moe < 95)
                                {
                                    if (team[teamId].manager[charId].jumping)
                                    {                                       
                                        if (team[teamId].manager[charId].currentAngle < 2.0f)
                                        {
                                            return 3; // blockter
                                        }
                                    }                               
                                    else if (angSen2 < 90.0f && ballManager.ball.angVelocity < 2.0f)
                                    {
                                        return 0;
                                    }
                                }
                                else
                                {
                                    if (team[teamId].manager[charId].jumping)
                                    {
                                        if (team[teamId].manager[charId].currentAngle < 2.0f)
                                        {
                                            return 3; // Block.
                                        }
                                    }                                
                                    else if (angSen2 < 90.0f && ballManager.ball.angVelocity < 2.0f)
                                    {
                                        return 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!team[teamId].manager[charId].jumping)
                                {
                                    if (angSen2 < 90.0f && ballManager.ball.angVelocity < 2.0f)
                                    {
                                        return 0;
                                    }
                                }
                                else
                                {
                                    if (team[teamId].manager[charId].jumping && team[teamId].manager[charId].currentAngle < 2.0f)
                                    {
                                        return 18; // Largadinha
                                    }
                                }
                            }
                        }
                        else if (deltaY > 2.0f && deltaY < 2.5f)
                        {                            
                            // In the 2.0 to 2.5 band a grounded character gets Manchete (1) if the
                            // ball is in front. With button 1 it must also be within 2 units.
                            if (action == 1)
                            {
                                int moe = Random.Range(0, 100);

                                if (moe < 95)
                                {
                                    if (team[teamId].manager[charId].jumping)
                                    {
                                        if (team[teamId].manager[charId].currentAngle < 2.0f)
                                        {
                                            return 3; // blockter2
                                        }
                                    }                               
                                    else if (angSen2 < 90.0f && teta < 2.0f)
                                    {
                                        return 1;
                                    }
                                }
                                else
                                {
                                    if (team[teamId].manager[charId].jumping)
                                    {
                                        if (team[teamId].manager[charId].currentAngle < 2.0f)
                                        {
                                            return 3; // blockter3
                                        }
                                    }                                
                                    else if (angSen2 < 90.0f && teta < 2.0f)
                                    {
                                        return 1;
                                    }
                                }

                            }
                            else
                            {
                                if (!team[teamId].manager[charId].jumping)
                                {
                                    if (angSen2 < 90.0f)
                                    {
                                        return 1;
                                    }                                    
                                }
                                else 
                                {
                                    if (team[teamId].manager[charId].jumping && team[teamId].manager[charId].currentAngle < 2.0f)
                                    {
                                        return 18; // Largadinha
                                    }
                                }
                            }
                        }
                        else if (deltaY < 2.0f && deltaY > (0.5f))
                        {                            
                            if (action == 1)
                            {                               
                                if (!team[teamId].manager[charId].jumping)
                                {
                                    return 1;                    
                                }
                            }
                            else
                            {                                
                                if (!team[teamId].manager[charId].jumping)
                                {
                                    return 1;
                                }
                            }
                        }
                        else if (deltaY > (0.3f) && deltaY < 0.5f)
                        {
                            if (!team[teamId].manager[charId].jumping)
                            {
                                if (angSen2 < 120.0f)
                                {
                                    return 1;
                                }
                            }
                        }
                        else
                        {
                            if (deltaY <= (0.3f))
                            {
                                if (!team[teamId].manager[charId].jumping)
                                {
                                    return 1;
                                }
                            }
                        }
                    }
                    else if (teta < 1.7f) // parceiro chegando...
                    {
						if (bVector.y > 5.5f && bVector.y < 6.0f)
                        {
							if (team[teamId].touchs >= 1 && action == 2 && !team[teamId].manager[charId].jumping && angSen > 2.0f)
                            {
                                return 2;
                            }
                        }
                        else if (deltaY < 2.9f && deltaY > 2.35f)
                        {
                        	if(!team[teamId].manager[charId].jumping && action == 2 && ballManager.ball.angVelocity < 2.0f)
							{
								return 0;
							}
                        }
						else if (deltaY > 0.5f && deltaY < 1.0f)
						{
							if(!team[teamId].manager[charId].jumping)
							{
								// 14 = peixinho.
								return 14;
							}
						}
						else if (deltaY < 0.5f)
						{
							if(!team[teamId].manager[charId].jumping)
							{
								// 17 = PeixinhoQuase
								return 17;
							}
						}						
                    }
					else if (teta < 2.3f) // uns metros atras ou mais pra frente.
                    {
						if (deltaY > 0.6f && deltaY < 1.3f)
						{
							if(!team[teamId].manager[charId].jumping)
							{
								// 14 = peixinho.
								return 14;
							}
						}
						else if (deltaY < 0.6f)
						{
							if(!team[teamId].manager[charId].jumping)
							{
								// 17 = PeixinhoQuase
								return 17;
							}
						}
					}
					else if (teta < 4.0f)
					{ 
						if (deltaY < 1.0f)
						{
							if(!team[teamId].manager[charId].jumping)
							{
								// 17 = PeixinhoQuase
								return 17;
							}
						}
					}
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Target of a pass, on the ground near the partner. The partner's x is moved 3 toward the net
    /// if it is already moving that way and 1.5 otherwise. A partner standing still at (5,0,2) on
    /// the right side gives (3.5,0,2). The result is then kept on the team's half and inside hLimit
    /// and vLimit less 0.3.
    /// </summary>
    Vector3 WhereToShoot(PlayerCommunication pData, int posAction)
    {
        Vector3 finalPos;
        int charId = Mathf.Abs(pData.id - 1);
        float error = 1;
        Vector3 tmpPos = team[pData.team].tTransform[charId].position;

        finalPos = new Vector3(tmpPos.x, 0, tmpPos.z);
		
        switch (posAction)
        {
            case 5: // Bloqueio
                break;
            case 1:
                error = 1.5f; // erro da manchete (MESMO PARA CLUTCH)
                break;
            default:
                break;
        }

        if(team[pData.team].touchs == 2)
        {
            error *= 0.5f;     
        }

		// Bloqueio (5) keeps the destination already carried in pData.
		if (posAction == 5)
		{
			finalPos = pData.destino;
		}
		else if (team[pData.team].rightSide)
		{
			if (team[pData.team].manager[charId].movement.x < 0)
			{
				finalPos.x -= 3;
			}
			else
			{
				finalPos.x -= 1.5f; // Distancia a cortar.
			}
			// A slow ball (angVelocity under 2) is never aimed closer than 0.5 to the net.
			if (ballManager.ball.angVelocity < 2.0f && finalPos.x < 0.3f)
			{
				finalPos.x = 0.5f;
			}
			if (finalPos.x > GameClass.hLimit)
			{
				finalPos.x = GameClass.hLimit - 0.3f;
			}
			if (finalPos.z > GameClass.vLimit)
			{
				finalPos.z = GameClass.vLimit - 0.3f;
			}
			else if (finalPos.z < -GameClass.vLimit)
			{
				finalPos.z = -GameClass.vLimit + 0.3f;
			}
		}
		else // i.e., team[pdata.team].rightSide = false
		{
			if (team[pData.team].manager[charId].movement.x > 0)
			{
				finalPos.x += 3;
			}
			else
			{
				finalPos.x += 1.5f; // Distancia a cortar.

			}
			
			if (ballManager.ball.angVelocity < 2.0f && finalPos.x > -0.3f)
			{
				finalPos.x = -0.5f;
			}
			if (finalPos.x < -GameClass.hLimit)
			{
				finalPos.x = -GameClass.hLimit + 0.3f;
			}
			if (finalPos.z > GameClass.vLimit)
			{
				finalPos.z = GameClass.vLimit - 0.3f;
			}
			else if (finalPos.z < -GameClass.vLimit)
			{
				finalPos.z = -GameClass.vLimit + 0.3f;
			}			
		}
		
        return finalPos;
    }

    IEnumerator BateNaBolaViagem(PlayerCommunication dados)
    {
		// A jump serve: the server animates, 0.15 seconds pass, then the ball is struck.
		team[dados.team].manager[team[dados.team].charServing].timeToAnimate = true;

        float delay = 0.0f;

        while (delay < 0.15f)
        {
            delay += Time.deltaTime;
            yield return 0;
        }

        Vector3 destino;

        // A computer server aims at the destination it sent, and a human at its controller's
        // ballDestiny.
        if (team[dados.team].isIA[dados.id])
        {
            destino = dados.destino;
        }
        else
        {
            destino = team[dados.team].manager[dados.id].ballDestiny;
        }

        // Action 11 is SaqueViagem2; afterwards nobody holds the ball (lastCharTouch -1) and the
        // partners' duplaSacando flags are cleared.
        ballManager.Action(11, destino, team[dados.team].touchs, dados.power, dados.precision, dados.jogador);                        

        GameClass.lastCharTouch = -1;        
        team[GameClass.teamServing].manager[0].duplaSacando = false;
        team[GameClass.teamServing].manager[1].duplaSacando = false;
    }

	// Verificação das animações para cada personagem
	public void Char(PlayerCommunication dados)
	{
        // Receives every controller message. In CallService it handles the serve for the serving
        // character and quadrant reports; in InPlay it handles arrival (12), quadrant (13) and any
        // other button, which it checks against CanTouchBall.
        int charId;
		switch(GameClass.inGameState)
		{
			case GameClass.InGameStates.CallService:

				// Verifica se o jogador esta autorizado a jogar a bola.
				if(dados.team == GameClass.teamServing && team[GameClass.teamServing].charServing == dados.id && !versusCalled)
				{
					if (team[dados.team].manager[dados.id].ballUp)
					{
						switch (dados.action)
						{
							case 1:
								// With the ball not yet tossed, button 1 makes a standing serve
								// (Action 9, SaqueNormal). riseBall stays true, and sacando blocks
								// a second one.
								if (GameClass.riseBall)
								{
									if (!GameClass.sacando)
									{
										// Faz o personagem se movimentar em direção ao quadrante e tipo de saque indicado.
										GameClass.riseBall = true;
										ballManager.Action(9,
														dados.destino, // ball destinationgen
														team[GameClass.teamServing].touchs,
														dados.power, // errorPwr
														dados.precision, // errorDst
														dados.jogador
														);
                                        team[dados.team].manager[team[dados.team].charServing].timeToAnimate = true;
														
										GameClass.lastCharTouch = -1; // a bola não está em posse de nenhum personagem
										GameClass.sacando = true;
                                        team[GameClass.teamServing].manager[0].duplaSacando = false;
                                        team[GameClass.teamServing].manager[1].duplaSacando = false;
									} 
								}
								else
								{
									// Processo de bater na bola em "viagem".
									// Verifica se o personagem está perto da posição vertical relativa ao lançamento da bola (= alcançou a bola em sua posição vertical)
									float distV = Distance2d(team[dados.team].tTransform[dados.id].position, ballManager.ballTransform.position);
									float distA = Mathf.Abs(team[dados.team].tTransform[dados.id].position.y - ballManager.ballTransform.position.y); // diferença entre os eixos y.
									if(distV < 0.85f)
									{
										// sacando | Precisa acertar a altura do cara na bola para acertar o saque.
										if(distA < (3.0f) && distA > (1.7f))
										{
											// se a bola está suficientemente alta o jogador não pulará!
											if(ballManager.ballTransform.position.y > 3.6f)
											{
												GameClass.riseBall = true;
												StartCoroutine(BateNaBolaViagem(dados));
											}
										}
									}
								}
								// Every serve press resets both teams' touch counts.
								team[0].touchs = 0;
								team[1].touchs = 0;
							break;
							case 2:
								// Button 2 tosses the ball (Action 10, SaqueViagem1) and the
								// server jumps after it. riseBall false sends the next press to
								// the hitting branch.
								if (GameClass.riseBall)
								{
									if(!GameClass.sacando)
									{
										GameClass.lastCharTouch = -1; // a bola não está em posse de nehum personagem
										GameClass.sacando = true;
										GameClass.riseBall = false;
										ballManager.Action(10, dados.destino, team[dados.team].touchs, dados.power, dados.precision, dados.jogador);	
										// o sacador salta atrás da bola lançada
										team[dados.team].manager[dados.id].PlayerAnimate((int)Actions.Pulo);
									}									
								}
								else
								{
									// Processo de bater na bola em "viagem".
									float distV = Distance2d(team[dados.team].tTransform[dados.id].position, ballManager.ballTransform.position);
									float distA = Mathf.Abs(team[dados.team].tTransform[dados.id].position.y - ballManager.ballTransform.position.y); // diferença entre os eixos y.
									if(distV < (0.85f))
									{
										if (distA < (3.0f) && distA > (1.7f))
										{
											if(ballManager.ballTransform.position.y > 3.6f)
											{
												GameClass.riseBall = true;
												StartCoroutine(BateNaBolaViagem(dados));
											}
										}
									}
									team[0].touchs = 0;
									team[1].touchs = 0;
								}
							break;
						}
					}
				}

				// Action 13 stores the quadrant the character reported. For a human whose ball is
				// landing on the other half (positive x for the left team, negative for the
				// right), the computer partner is repositioned by ArrangePartner.
				if(dados.action == 13)
				{
					team[dados.team].quadrantes[dados.id] = dados.quadrante;

					if(!team[dados.team].isIA[dados.id])
					{
                        Vector3 FinalTarget = getBallTargetPosition();
                        if (FinalTarget.x > 0.0f && !team[dados.team].rightSide)
						{
							ArrangePartner(team[dados.team].quadrantes[dados.id], dados.team, dados.id);
						}
                        if (FinalTarget.x < 0.0f && team[dados.team].rightSide)
                        {
                            ArrangePartner(team[dados.team].quadrantes[dados.id], dados.team, dados.id);
                        }
					}
				}
				break;
			// Estado em que ocorre as jogadas
			case GameClass.InGameStates.InPlay:
				// Action 12 marks the character as arrived; Update then makes PlayerID press A.
				if(dados.action == 12)
				{
					team[dados.team].b_cheguei[dados.id] = true;
				}
				else if(dados.action == 13)
				{
					team[dados.team].quadrantes[dados.id] = dados.quadrante;

					if(!team[dados.team].isIA[dados.id])
					{
                        Vector3 FinalTarget = getBallTargetPosition();
                        if (FinalTarget.x > 0.0f && !team[dados.team].rightSide)
						{
							ArrangePartner(team[dados.team].quadrantes[dados.id], dados.team, dados.id);
						}
                        if (FinalTarget.x < 0.0f && team[dados.team].rightSide)
                        {
                            ArrangePartner(team[dados.team].quadrantes[dados.id], dados.team, dados.id);
                        }
					}
				}
				else
				{
					// "Confirma o toque"
					int CanTouch = CanTouchBall(dados.id, dados.team, dados.action);

					// BloqueioQuase and PeixinhoQuase are turned into a full action by
					// PlayerQuase. The PeixinhoQuase case only applies to the team that must play
					// the ball.
					if(CanTouch == ((int)Actions.BloqueioQuase))
					{
						if(dados.action != (int)Actions.Manchete && team[dados.team].touchs == 0)
						{
							if(CanTouch != ((int)Actions.Bloqueio) || GameClass.lastCharTouch != -1)
							{
								PlayerQuase(CanTouch, dados, GameClass.zona);
								team[dados.team].b_cheguei[0] = false;
								team[dados.team].b_cheguei[1] = false;
								team[dados.team].acting = false;
							}							
						}
					}
					else if(CanTouch == ((int)Actions.PeixinhoQuase))
					{
						if(dados.team == CheckTeamToAct(GameClass.ballFinalPoint.x))
						{
							PlayerQuase(CanTouch, dados, GameClass.zona);
							team[dados.team].b_cheguei[0] = false;
							team[dados.team].b_cheguei[1] = false;
							team[dados.team].acting = false;
						}
					}
					else if(CanTouch != -1 && GameClass.lastCharTouch != dados.team * 2 + dados.id)
					{
						if(CanTouch != (int)Actions.Pulo)
						{
							if(CanTouch != ((int)Actions.Bloqueio) || dados.action != ((int)Actions.Manchete) || GameClass.lastCharTouch != -1)
							{
								if(CanTouch != ((int)Actions.Bloqueio) || team[dados.team].touchs <= 0)
								{
									// A Cortada result is refused when the button pressed was
									// Pulo; anything else that passes the filters becomes a touch
									// through CharTouch.
									if(CanTouch != ((int)Actions.Cortada) || dados.action != ((int)Actions.Pulo))
									{
										StartCoroutine(CharTouch(dados, team[dados.team].touchs, CanTouch, GameClass.zona));
										team[dados.team].b_cheguei[0] = false;
										team[dados.team].b_cheguei[1] = false;
										team[dados.team].acting = false;
									}
								}
							}
						}
						else if(dados.action != (int)Actions.Manchete || team[dados.team].isIA[dados.id])
						{
							Vector3 tmpTransform = team[dados.team].tTransform[dados.id].position;
							Vector3 tPos = new Vector3(tmpTransform.x, 0.0f, team[dados.team].tTransform[dados.id].position.z);
							team[dados.team].manager[dados.id].Action(CanTouch, tPos, new Vector3(0.0f, 1.0f, 0.0f));

							charId = dados.team;

							Vector3 teamPos2 = team[dados.team].tTransform[dados.id].position;

							// Distance2d from (0,0,z) to a position equals that position's |x|, so
							// this compares how close each opponent stands to the net.
							float distParceiro = Distance2d(new Vector3(0.0f, 0.0f, team[Mathf.Abs(charId - 1)].tTransform[0].position.z), team[Mathf.Abs(charId - 1)].tTransform[0].position);
							float distPlayer = Distance2d(new Vector3(0.0f, 0.0f, team[Mathf.Abs(charId - 1)].tTransform[1].position.z), team[Mathf.Abs(charId - 1)].tTransform[1].position);
							if(distParceiro < distPlayer)
							{
								if(team[Mathf.Abs(charId - 1)].manager[0].isIA)
								{
									team[Mathf.Abs(charId - 1)].manager[0].PlayerAnimate(5);
								}
							}
							else if(team[Mathf.Abs(charId - 1)].manager[1].isIA && Mathf.Abs(teamPos2.x) < 1.3f && !team[Mathf.Abs(charId - 1)].manager[1].jumping)
							{
								if(Mathf.Abs(team[Mathf.Abs(charId - 1)].tTransform[1].position.x) < 1.3f)
								{
									// Integer Random.Range(1, 101) gives 1 to 100, so values under
									// 55 give the second opponent a 54 percent chance to block.
									int IAChanceBloqueio = UnityEngine.Random.Range(1, 101);
									if (IAChanceBloqueio < 55)
									{
										team[Mathf.Abs(charId - 1)].manager[1].PlayerAnimate(5);
									}
								}
							}
						

							// A jumping computer character then keeps trying to spike through
							// IACorta.
							if(team[dados.team].isIA[dados.id])
							{
								StartCoroutine(IACorta(dados.team, dados.id));
								team[dados.team].b_cheguei[0] = false;
								team[dados.team].b_cheguei[1] = false;
								team[dados.team].acting = false;
							}
						}
					}
				}
				break;
		}
    }

    /// <summary>
    /// Turns the "almost" results into the full action: BloqueioQuase plays Bloqueio and
    /// PeixinhoQuase plays Peixinho, both toward ball.positions[zona].
    /// </summary>
    void PlayerQuase(int posAction, PlayerCommunication pData, int zona)
    {
        switch(posAction)
        {
            case ((int)Actions.BloqueioQuase):
                team[pData.team].manager[pData.id].Action((int)Actions.Bloqueio, ballManager.ball.positions[zona], new Vector3(0.0f, 1.0f, 0.0f));
                team[pData.team].manager[pData.id].timeToAnimate = true;
            break;
            case ((int)Actions.PeixinhoQuase):
                team[pData.team].manager[pData.id].Action((int)Actions.Peixinho, ballManager.ball.positions[zona], new Vector3(0.0f, 1.0f, 0.0f));
                team[pData.team].manager[pData.id].timeToAnimate = true;
            break;
        }
    }
    
    /// <summary>
    /// The touch a computer character was allowed in Char: it plays the action toward the ball and
    /// the touch goes on as a triggered one.
    /// </summary>
    IEnumerator CharTouch(PlayerCommunication pData, int touchs, int action, int zona)
    {
        team[pData.team].manager[pData.id].Action(action, ballManager.ball.positions[zona], new Vector3(0.0f, 1.0f, 0.0f));
        // The computer aims with the point it chose when pressing (PlaceToShoot).
        team[pData.team].manager[pData.id].ballDestiny = pData.destino;
        // animation carries the action CanTouchBall granted, not the button, so WhereToShoot and
        // PlayerSpecialTouch see the granted action.
        pData.animation = action;
        PlayerTouchsTriggered(pData);
        yield return 0;
    }

    /// <summary>
    /// A body trigger met the ball while its action waited for it (pData.animation is the action).
    /// The character animates, and the ball goes to the partner (WhereToShoot) unless
    /// PlayerSpecialTouch sends it to the controller's ballDestiny. A second touch in a row by the
    /// same character is ignored.
    /// </summary>
    public void PlayerTouchsTriggered(PlayerCommunication pData)
    {
        // Encoding team * 2 + id, so team 0 player 1 is 1 and team 1 player 1 is 3; a repeat by
        // the last toucher and any touch outside InPlay are dropped.
        if (GameClass.inGameState == GameClass.InGameStates.InPlay && GameClass.lastCharTouch != pData.team * 2 + pData.id)
        {
            team[pData.team].manager[pData.id].timeToAnimate = true;
            // The pass target from WhereToShoot may still be replaced by the controller's
            // ballDestiny inside PlayerSpecialTouch.
            pData.destino = WhereToShoot(pData, pData.animation);
            PlayerSpecialTouch(pData, pData.animation);
        }
    }

    IEnumerator IACorta(int teamId, int playerId)
    {
    	float Wait;
    	Wait = 0.0f;
    	
    	// For up to 4 seconds the computer presses A on every frame in which the ball is 2.2 to 5
    	// above it. It stops early once the ball falls below the character.
    	while(Wait < 4.0f)
        {
            float vlBall = -team[teamId].tTransform[playerId].position.y + ballManager.ballTransform.position.y;

            if (vlBall < 5.0f && vlBall > 2.2f)
            {
                team[teamId].manager[playerId].PressAButton(team[teamId].touchs, team[Mathf.Abs(teamId - 1)].quadrantes[0],
                            team[Mathf.Abs(teamId - 1)].quadrantes[1], GameDifficulty, ballManager.ballTransform.position.y);
            }
            else if (vlBall < 0.0f)
            {
                Wait = 4.0f;
            }

        	Wait = Wait + Time.deltaTime;
        	yield return 0;
        }
    }
	
	IEnumerator SacarDeNovo()
	{
        // Redoes a serve that landed while it was still being served. The state stops, and
        // ignorePosition makes the next CallService keep the server's z.
        GameClass.inGameState = GameClass.InGameStates.Stoped;

        ballTarget.position = new Vector3(600, ballTarget.position.y, 700);
        GameClass.ignorePosition = true;

        GameClass.sacando = false;
        GameClass.riseBall = true;
        GameClass.acting = false;

        // The server loses its serving and ballUp flags, so Char ignores presses until its
        // controller sets them again.
        team[GameClass.teamServing].manager[team[GameClass.teamServing].charServing].serving = false;
        team[GameClass.teamServing].manager[team[GameClass.teamServing].charServing].ballUp = false;

        yield return new WaitForSeconds(2.5f);

        // Coroutines resume after Update, so the frame after CallService is set runs the server
        // placement before ignorePosition is cleared here.
        GameClass.inGameState = GameClass.InGameStates.CallService;

        yield return 0;

        GameClass.ignorePosition = false;
	}

    // Função chamada sempre que a bola atingir o ladrilho.
    // Pontua o time respectivo ao time que não foi capaz de defender a bola
    // quando ela chega no chão.
    public void Ponto(Vector3 pontoQueda)
    {        
            // While the serve is still in progress the landing only redoes the serve and nobody
            // scores.
            if (GameClass.sacando)
                    {                    
						StartCoroutine(SacarDeNovo());                        
                    }
                    else
                    {
						StartCoroutine(ApitoDePonto());

                        patrocinador.camera.enabled = true;
                        Patrocinador();
                        if (GameClass.inGameState != GameClass.InGameStates.Stoped &&
                            GameClass.inGameState != GameClass.InGameStates.Replay)
                        {
                            // Inside the court (|x| under 9.05, z from -4.605 to 4.75) the team on
                            // the other half from the landing scores. With team 0 on the left, a
                            // landing at x = 4 is team 1's half, so team 0 scores.
                            if (pontoQueda.z <= 4.75f && pontoQueda.z >= -4.605f && pontoQueda.x < 9.05f && pontoQueda.x > -9.05f)
                            {
                                int time = CheckTeamToAct(pontoQueda.x);
								
								time = Mathf.Abs(time - 1);

                                Ponto(time);
                            }
                            else
                            {
                                // Outside the court the last toucher's team loses the point. With
                                // nobody having touched (a serve out), the receiving team scores;
                                // a last toucher of 2 or 3 is team 1, so team 0 scores.
                                if(GameClass.lastCharTouch == -1)
                                {
                                    Ponto(Mathf.Abs(GameClass.teamServing - 1));
                                }
                                else if(GameClass.lastCharTouch >= 2)
                                {
                                    Ponto(0);
                                }
                                else
                                {
                                    Ponto(1);
                                }
                            }
                        }
                    }
    }

    private void Ponto(int timePontuou)
    {
		StartCoroutine(ApitoDePonto());
		
		ballTarget.position = new Vector3(600, ballTarget.position.y, 700);
		
        // Only the first call in a rally counts: it sets Stoped, and later calls during Stoped,
        // Replay, Victory or Defeat do nothing beyond the whistle and parking the marker.
        if (GameClass.inGameState != GameClass.InGameStates.Stoped && GameClass.inGameState != GameClass.InGameStates.Replay &&
            GameClass.inGameState != GameClass.InGameStates.Victory && GameClass.inGameState != GameClass.InGameStates.Defeat)
        {
            GameClass.inGameState = GameClass.InGameStates.Stoped;

            for (int i = 0; i < 2; i++)
            {
                team[i].touchs = 0;
            }

            // Side-out: the scoring team takes the serve and hands it to its other character.
            if (timePontuou != GameClass.teamServing)
            {
				// -- Recebe o saque sem tocar na bola
				GameClass.lastTeamServing = GameClass.teamServing;
				GameClass.teamServing = timePontuou;

				team[GameClass.teamServing].charServing = Mathf.Abs(team[GameClass.teamServing].charServing - 1);
            }

            team[timePontuou].points++;
            HUD_points[timePontuou].text = team[timePontuou].points.ToString();
            Hex_text[timePontuou].text = team[timePontuou].points.ToString();

            int corporacao = team[timePontuou].points;
            // outro is the other team's points plus 2, so a set is won at endSetPoints or more
            // with a two-point lead. With endSetPoints 3, a 3-1 score wins, 3-2 does not and 4-2
            // does.
            int outro = team[Mathf.Abs(timePontuou - 1)].points + 2;

            if (corporacao >= GameClass.endSetPoints && corporacao >= outro)
            {
                team[timePontuou].sets++;

                if (team[timePontuou].sets == GameClass.Sets)
                {
                    // Team 0 is the player's team, so its win leads to PlayerVictory and team 1's
                    // to PlayerLost; both run the end-of-match celebration.
                    if (timePontuou == 0)
                    {
                        StartCoroutine(PlayerVictory());
                        GameClass.inGameState = GameClass.InGameStates.Victory;
                        StartCoroutine(Comemoracoes(false, timePontuou, true));
                    }
                    else
                    {
                        StartCoroutine(PlayerLost());
                        GameClass.inGameState = GameClass.InGameStates.Defeat;
                        StartCoroutine(Comemoracoes(false, timePontuou, true));
                    }                    
                }
                else
                {
                    // With Sets set to 1 in InitializeGame, the first set won always equals Sets,
                    // so this path runs only if Sets is raised.
                    StartCoroutine(ChangeCourt());
                }
            }
            else
            {
                StartCoroutine(Comemoracoes(false, timePontuou, false));
            }
        }
    }
	
	IEnumerator ApitoDePonto()
	{
		// After 0.3 seconds the whistle (clip 0) plays at volume 0.8 on this object's source, and
		// a crowd clip from 1 to 6 plays on the crowd source.
		yield return new WaitForSeconds(0.3f);
	
		audio.volume = 0.8f;
		// tocando o apito da arbitragem
		audio.clip = soundsToPlay[0];
		audio.Play();
		
		sonsDeTorcida.audio.clip = soundsToPlay[Random.Range(1, 7)];
		sonsDeTorcida.audio.Play();
	}
	
	IEnumerator CreateNewCam()
	{
		int teamInBreak, charInBreak;

		// The close-up goes to the last toucher, decoded as team = value / 2 and character = value
		// % 2 (so 3 is team 1 character 1), or to the current server if nobody touched.
		if(GameClass.lastCharTouch >= 0)
				{
					teamInBreak = GameClass.lastCharTouch / 2;
					charInBreak = GameClass.lastCharTouch % 2;
				}
				else
				{
					teamInBreak = GameClass.teamServing;
					charInBreak = team[teamInBreak].charServing;
				}
		
		// Camera de ponto
		for (int i = 0; i < 2; i++)
		{
			pedestres[i].SetActiveRecursively(false);
		}
		
		// Coloca camera na nova posição do personagem
		charCam.transform.parent = team[teamInBreak].tTransform[charInBreak];
		// The camera is parented to the character, placed 1.8 up and 1.2 forward, and aimed 1.5
		// above its origin; depth 15 draws it over the others.
		charCam.transform.localPosition = new Vector3(0, 1.8f, 1.2f);		
		charCam.transform.LookAt(charCam.transform.parent.position + (1.5f * Vector3.up));		
		charCam.depth = 15;
		charCam.enabled = true;
		
		Transform currentCamTransform = (Transform)charCam.GetComponent("Transform");
		
		yield return 0;
				
		for (int i = 0; i < billboardsScript.Length; i++)
        {
            billboardsScript[i].cameraToLook = currentCamTransform;
        }

        billboardsScript[7].cameraToLook = currentCamTransform;
        billboardsScript[8].cameraToLook = currentCamTransform;

        billboards[8].transform.localScale = new Vector3(1f,1f,1f);
        billboards[7].renderer.material.color = new Vector4(billboards[7].renderer.material.color.r, billboards[7].renderer.material.color.g, billboards[7].renderer.material.color.b, 1.0f);
		billboards[8].renderer.material.color = new Vector4(billboards[8].renderer.material.color.r, billboards[8].renderer.material.color.g, billboards[8].renderer.material.color.b, 1.0f);
		predioAtras.renderer.enabled = true;
	
		// target do som ambiente na camera ativa

		ballManager.cameraToLook = currentCamTransform;
		
		((gamePlayCameras[activeCamera]).camera).enabled = false;
		
		postes[0].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
        postes[1].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
		
		float delta2 = 0.0f;
		
		// Holds the close-up until that character's cut animation ends or 3.3 seconds pass. The
		// gameplay camera turned off above is only turned back on by NovoSaque or RunFinalCameras.
		while(team[teamInBreak].cutActions[charInBreak].playingAnimation && !(delta2 >= 3.3f))
		{
			delta2 += Time.deltaTime;
			yield return 0;
		}
				
		charCam.enabled = false;
		charCam.transform.parent = gameObject.transform;
	}

    IEnumerator Comemoracoes(bool changeCourt, int timePontuou, bool fimJogo)
    {
		// Waits only while all four characters are jumping, then one more second.
		while (team[0].manager[0].jumping && team[0].manager[1].jumping &&
				team[1].manager[0].jumping && team[1].manager[1].jumping)
		{
			yield return 0;
		}

		yield return new WaitForSeconds(1.0f);

        int otherTeam = Mathf.Abs(timePontuou - 1);
        // numero de delegacao de cutscene
        int[] clientActions = new int[13]{-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
        int[] perClientAction = new int[2];
        int[] errorAction = new int[2];		

		if (!fimJogo)
		{
			StartCoroutine(CreateNewCam());
		}

		for (int i = 0; i < 2; i++) // 2 é o numero de jogadores.
		{
			if (!fimJogo)
			{
				// During a match the scorers draw from 5 to 12 and the other team from 2 to 4;
				// three choices are enough for two characters.
				int cutChoose = Random.Range(5,13);
				int itsNumber = Random.Range(2,5);            

				while (clientActions[cutChoose] == 1)
				{
					cutChoose = Random.Range(5, 13);                       
				}

				team[timePontuou].cutActions[i].PlayStaticCutAction(cutChoose);

				clientActions[cutChoose] = 1;
			
				perClientAction[i] = cutChoose;

				while (clientActions[itsNumber] == 1)
				{
					itsNumber = Random.Range(2,5);                                  
				}

				team[otherTeam].cutActions[i].PlayStaticCutAction(itsNumber);

				clientActions[itsNumber] = 1;
			
				errorAction[i] = itsNumber;
			}
			else
			{
				// At the end of the match the winners draw from 9 to 12 and the losers from 0 to
				// 1, which the two losing characters use up exactly.
				int choose = Random.Range(9,13);
				int distChoose = Random.Range(0, 2);
				
				while (clientActions[choose] == 1)
				{
					choose = Random.Range(9, 13);                    
				}

				team[timePontuou].cutActions[i].PlayStaticCutAction(choose);

				clientActions[choose] = 1;
			
				perClientAction[i] = choose;

				while (clientActions[distChoose] == 1)
				{
					distChoose = Random.Range(0, 2);
				}
				
				team[otherTeam].cutActions[i].PlayStaticCutAction(distChoose);

				clientActions[distChoose] = 1;
			
				errorAction[i] = distChoose;
				
			}                
		}
		            
        // Replay recording stops and every character is frozen in place while the celebration
        // plays.
        ballManager.recordReplay = false;

        for(int fz = 0; fz < 2; fz++)
        {
            for(int fx = 0; fx < 2; fx++)
            {
                team[fz].manager[fx].recordReplay = false;
                team[fz].manager[fx].SetCanMoveValue(false);
                team[fz].manager[fx].movement = Vector3.zero;
            }
        }
		
		int teamInBreak, charInBreak;

		if(GameClass.lastCharTouch >= 0)
		{
			teamInBreak = GameClass.lastCharTouch / 2;
			charInBreak = GameClass.lastCharTouch % 2;
		}
		else
		{
			teamInBreak = GameClass.teamServing;
			charInBreak = team[teamInBreak].charServing;
		}
		
		float delta = 0.0f;

		// Waits for the character the camera followed, decoded as in CreateNewCam, capped at 3.3
		// seconds.
		while(team[teamInBreak].cutActions[charInBreak].playingAnimation && !(delta >= 3.3f))
		{
			delta += Time.deltaTime;
			yield return 0;
		}

		// During a match the next rally is prepared by NovoSaque; at the end of the match the
		// hexagon screen appears after a further second.
		if (!fimJogo)
		{
            StartCoroutine(NovoSaque(changeCourt));
		}
		else
		{          
			yield return new WaitForSeconds(1.0f);

			hud.EntraHexagonos();
		}
    }
    
    IEnumerator PlayerVictory()
    {
        // Runs the final cameras 3 seconds after the winning point and waits for them to finish.
        // It then plays the victory music and screen and counts the win, then the match, before
        // RestartGame after 3 seconds.
        nextMatch = false;        
		
		yield return new WaitForSeconds(3.0f);
		
		StartCoroutine(RunFinalCameras());

        while (!nextMatch)
        {
            yield return 0;
        }

		objectTrilha.audio.clip = trilhasFinais[0];
		objectTrilha.audio.loop = false;
		objectTrilha.audio.Play();

        hud.EntraVictoryScreen();

        GameClass.victoryCounter++;

        // Beating a pair that includes character 6 allows resetGame to keep the secret character
        // in later tournaments.
        if (GameClass.enemyPlayer1 == 6 || GameClass.enemyPlayer2 == 6)
        {
            GameClass.canPlayWithSecretPlayer = true;
        }

        GameClass.matchCount++;
		
		yield return new WaitForSeconds(3.0f);
		
		StartCoroutine(RestartGame());		
    }
	
	IEnumerator PlayerLost()
    {
        // Same final sequence as PlayerVictory with defeat music and screen; it does not start
        // RestartGame.
        nextMatch = false;
		
		yield return new WaitForSeconds(3.0f);
		
		StartCoroutine(RunFinalCameras());
				
        while (!nextMatch)
        {
            yield return 0;
        }
		
		objectTrilha.audio.clip = trilhasFinais[1];
		objectTrilha.audio.loop = false;
		objectTrilha.audio.Play();

        hud.EntraDerrotaScreen();
    }

	IEnumerator RunFinalCameras()
	{
		// HUD camera icons and the gameplay camera go off and the pedestrians appear for the
		// end-of-match views.
		cam1.enabled = false;
		cam2.enabled = false;

		FadeTexture.audio.Play();

		// apaga os resquícios da camera anterior antes de mostrar uma nova camera
		((gamePlayCameras[activeCamera]).camera).enabled = false;

		postes[0].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
		postes[1].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);

		for (int i = 0; i < 2; i++)
		{
			pedestres[i].SetActiveRecursively(true);
		}

        int buttonCounter = 0;

        // Each final camera plays its "Default" animation until it ends. button1Down both ends the
        // current one and stops the loop, skipping the rest.
        while (buttonCounter < finalCameras.Length && !Controls.button1Down)
        {
            finalCameras[buttonCounter].camera.enabled = true;

			Transform cameraTransform = (Transform)finalCameras[buttonCounter].GetComponent("Transform");

			yield return 0;
			
			for (int i = 0; i < billboardsScript.Length; i++)
	        {
	            billboardsScript[i].cameraToLook = cameraTransform;
	        }
			
			billboardsScript[7].cameraToLook = cameraTransform;
	        billboardsScript[8].cameraToLook = cameraTransform;
			
			// Billboard 7 is hidden for the first final camera only.
			if (buttonCounter == 0)
			{
				billboards[7].renderer.enabled = false;
			}
			else
			{
				billboards[7].renderer.enabled = true;
			}
			
			billboards[8].renderer.enabled = true;
			predioAtras.renderer.enabled = true;
			
			ballManager.cameraToLook = cameraTransform;
            finalCameras[buttonCounter].gameObject.animation.Play("Default");

            while (finalCameras[buttonCounter].gameObject.animation.IsPlaying("Default") && !Controls.button1Down)
            {                
                yield return 0;
            }

            finalCameras[buttonCounter].camera.enabled = false;
            buttonCounter++;
        }
        // Releases PlayerVictory or PlayerLost; the gameplay view is then restored with the same
        // per-camera look as in Start.
        nextMatch = true;

        ((gamePlayCameras[activeCamera]).camera).enabled = true;

        if (activeCamera == 0)
        {
            billboards[8].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            billboards[7].renderer.material.color = new Vector4(billboards[7].renderer.material.color.r, billboards[7].renderer.material.color.g, billboards[7].renderer.material.color.b, 0.6f);
            billboards[8].renderer.material.color = new Vector4(billboards[8].renderer.material.color.r, billboards[8].renderer.material.color.g, billboards[8].renderer.material.color.b, 0.6f);
            predioAtras.renderer.enabled = true;

			postes[0].color = new Vector4(0.0f, 0.0f, 0.0f, 0.25f);
	        postes[1].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
        }
        else
        {
            billboards[8].transform.localScale = new Vector3(1f, 1f, 1f);
            billboards[7].renderer.material.color = new Vector4(billboards[7].renderer.material.color.r, billboards[7].renderer.material.color.g, billboards[7].renderer.material.color.b, 1.0f);
            billboards[8].renderer.material.color = new Vector4(billboards[8].renderer.material.color.r, billboards[8].renderer.material.color.g, billboards[8].renderer.material.color.b, 1.0f);
            predioAtras.renderer.enabled = false;

            postes[0].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
			postes[1].color = new Vector4(0.0f, 0.0f, 0.0f, 0.25f);
        }

        Transform camTransform = (Transform)gamePlayCameras[activeCamera].GetComponent("Transform");

        yield return 0;

        for (int i = 0; i < billboardsScript.Length; i++)
        {
            billboardsScript[i].cameraToLook = camTransform;
        }

        billboardsScript[7].cameraToLook = camTransform;
        billboardsScript[8].cameraToLook = camTransform;
        ballManager.cameraToLook = camTransform;
	}

	IEnumerator ChangeCourt()
	{
        // Starts a new set after 1.5 seconds: serve flags and points are reset, team 0 serves with
        // character 0 and team 1 would serve with character 1, the sides swap, and NovoSaque
        // reinitialises every controller.
        yield return new WaitForSeconds(1.5f);
        GameClass.riseBall = true;
        GameClass.acting = false;
        GameClass.sacando = false;
        GameClass.teamServing = 0;

        for (int i = 0; i < 2; i++)
        {
			team[i].points = 0;
        }

        team[0].charServing = 0;
        team[1].charServing = 1;

        // troca sempre o lado da quadra dos competidores
        team[0].rightSide = !team[0].rightSide;
		team[1].rightSide = !team[1].rightSide;

        StartCoroutine(NovoSaque(true));
	}

    IEnumerator NovoSaque(bool mudaQuadra)
    {
		// Shows a replay of the rally, then fades from a frozen frame back to play. Before the
		// fade finishes it puts the characters at their start spots and sets CallService.
		float delta = 0.0f;
		float limit = 3.1415927f;

        if (Screen.fullScreen)
        {
            width = Screen.currentResolution.width;
            height = Screen.currentResolution.height;
        }
        else
        {
            width = Screen.width;
            height = Screen.height;
        }

        // escolhe a camera do replay
        int replayCamera;

        // After a fast ball (lastAngVelocity above 2.2) that scored beyond x = 8 or below -8,
        // replay camera 1 or 0 is used. Otherwise a camera from 2 to 8 is drawn.
        if (ballManager.lastAngVelocity > 2.2f)
        {
            if (ballManager.scorePoint.x > 8.0f)
            {
                replayCamera = 1;
            }
            else if (ballManager.scorePoint.x < -8.0f)
            {
                replayCamera = 0;
            }
            else
            {
                replayCamera = Random.Range(2, 9);
            }
        }
        else
        {
            replayCamera = Random.Range(2, 9);
        }

        if (replayCamera == 8 || replayCamera == 7 || replayCamera == 6 || replayCamera == 2 || replayCamera == 1)
        {
            pedestres[0].SetActiveRecursively(false);
            pedestres[1].SetActiveRecursively(false);
        }

        replayCams.SelectActiveCamera(replayCamera);
        ((gamePlayCameras[activeCamera]).camera).enabled = false;
        hud.cam1.enabled = false;
        hud.cam2.enabled = false;

        // The ball stops and every controller is switched to replay with its animation stopped.
        ballManager.StopBall();
        ballManager.playingReplay = true;

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                team[i].jogador[j].animation.Stop();
                team[i].manager[j].playingReplay = true;
            }

            pedestres[i].SetActiveRecursively(true);
        }

        yield return 0;

        postes[0].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
        postes[1].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);

        hud.EntraReplay();

        // The replay ends as soon as any one character's replay stops or either button is in any
        // state.
        while (team[0].manager[0].replay.isPlaying && team[0].manager[1].replay.isPlaying &&
               team[1].manager[0].replay.isPlaying && team[1].manager[1].replay.isPlaying &&
               !Controls.button1 && !Controls.button1Down && !Controls.button1Up &&
               !Controls.button2 && !Controls.button2Down && !Controls.button2Up)
        {
            yield return 0;
        }

        // Clears input so the press that ended the replay does not reach gameplay.
        Input.ResetInputAxes();
        hud.SaiReplay();
        ballManager.StopReplay();
        ballManager.recordReplay = true;

        delta = 0.0f;

        // captura a tela para o fade
        guiFade = new Texture2D((int)width, (int)height, TextureFormat.RGB24, false);
        guiFade.ReadPixels(new Rect(0, 0, width, height), 0, 0, false);
        guiFade.Apply();
        FadeTexture.texture = guiFade;

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                team[i].manager[j].StopReplay();
                team[i].manager[j].recordReplay = true;
            }
        }

        pedestres[0].SetActiveRecursively(false);
        pedestres[1].SetActiveRecursively(false);

        ((gamePlayCameras[activeCamera]).camera).enabled = true;

        if (activeCamera == 0)
        {
            billboards[8].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            billboards[7].renderer.material.color = new Vector4(billboards[7].renderer.material.color.r, billboards[7].renderer.material.color.g, billboards[7].renderer.material.color.b, 0.6f);
            billboards[8].renderer.material.color = new Vector4(billboards[8].renderer.material.color.r, billboards[8].renderer.material.color.g, billboards[8].renderer.material.color.b, 0.6f);
            predioAtras.renderer.enabled = true;

            postes[0].color = new Vector4(0.0f, 0.0f, 0.0f, 0.35f);
            postes[1].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
        }
        else
        {
            billboards[8].transform.localScale = new Vector3(1f, 1f, 1f);
            billboards[7].renderer.material.color = new Vector4(billboards[7].renderer.material.color.r, billboards[7].renderer.material.color.g, billboards[7].renderer.material.color.b, 1.0f);
            billboards[8].renderer.material.color = new Vector4(billboards[8].renderer.material.color.r, billboards[8].renderer.material.color.g, billboards[8].renderer.material.color.b, 1.0f);
            predioAtras.renderer.enabled = false;

            postes[0].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
            postes[1].color = new Vector4(0.0f, 0.0f, 0.0f, 0.35f);
        }

        Transform camTransform = (Transform)gamePlayCameras[activeCamera].GetComponent("Transform");

        yield return 0;

        for (int i = 0; i < billboardsScript.Length; i++)
        {
            billboardsScript[i].cameraToLook = camTransform;
        }

        billboardsScript[7].cameraToLook = camTransform;
        billboardsScript[8].cameraToLook = camTransform;
        ballManager.cameraToLook = camTransform;

        replayCams.DeactivateCurrentActive();

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                team[i].manager[j].recordReplay = true;
                team[i].manager[j].SetCanMoveValue(true);
            }
        }

        // After a court change each controller is reinitialised with its team's new side.
        if (mudaQuadra)
        {
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    team[i].manager[j].Initialize(team[i].rightSide);
                }
            }
        }

        RebootPlayers();

        GameClass.sacando = false;
        GameClass.riseBall = true;
        GameClass.acting = false;

        // The serve state starts while the fade is still running.
        GameClass.inGameState = GameClass.InGameStates.CallService;

        // Alpha follows sin(delta) as delta goes from π/2 to π at 1.5 per second, so it falls from
        // 1 to 0 in about (π/2) / 1.5 ≈ 1.05 seconds.
        delta = 1.5707964f;
        limit = 3.1415927f;

        FadeTexture.color = new Vector4(0.5f, 0.5f, 0.5f, 0f);
        FadeTexture.enabled = true;
		
		while (delta < limit - (1.5f * Time.deltaTime))
		{
			delta += 1.5f * Time.deltaTime;
			FadeTexture.color = new Vector4(0.5f, 0.5f, 0.5f, Mathf.Sin(delta));
			yield return 0;
		}

		FadeTexture.color = new Vector4(0.5f, 0.5f, 0.5f, 0f);
		FadeTexture.enabled = false;

        hud.cam1.enabled = true;
        hud.cam2.enabled = true;

        int pointsTeam0 = team[0].points;
        int pointsTeam1 = team[1].points;

        // Every fourth point of the set, counted over both teams but not at 0-0, the sponsor and
        // hexagons appear; for example at 3-1 or 2-2.
        if ((pointsTeam0 + pointsTeam1) % 4 == 0)
        {
            if (pointsTeam0 != 0 || pointsTeam1 != 0)
            {
                patrocinador.SendMessage("Entra");
                hud.EntraHexagonos();
            }
        }

        yield return new WaitForSeconds(1.2f);        

        int pointsDifference = Mathf.Abs(pointsTeam0 - pointsTeam1);

        // With endSetPoints 3, a score of 2-1 or 1-2 shows match point and 2-2 does not.
        if (pointsDifference >= 1)
        {
            if (pointsTeam0 >= GameClass.endSetPoints - 1 || pointsTeam1 >= GameClass.endSetPoints - 1)
            {
                hud.MatchPoint();
            }
        }

        Destroy(guiFade);
        Destroy(guiFade);
	}

    /// <summary>
    /// The landing point is kept in GameClass.ballFinalPoint, which Update and Char read when they
    /// decide which half the ball is heading for.
    /// </summary>
    void setBallTargetPosition(Vector3 trgt)
    {        
        GameClass.ballFinalPoint = trgt;
    }

    Vector3 getBallTargetPosition()
    {        
        return GameClass.ballFinalPoint;
    }

    /// <summary>
    /// If the caller's computer partner is in the air and the ball is landing on the caller's half,
    /// the partner presses A.
    /// </summary>
    public void MandaNoParceiro(PlayerCommunication pData)
    {
        if (pData.team == CheckTeamToAct(ballManager.ball.finalPoint.x) && team[pData.team].isIA[Mathf.Abs(pData.id - 1)] 
            && team[pData.team].manager[Mathf.Abs(pData.id - 1)].jumping)
        {
            team[pData.team].manager[Mathf.Abs(pData.id-1)].PressAButton(team[pData.team].touchs, team[Mathf.Abs(pData.team -1)].quadrantes[0],
                            team[Mathf.Abs(pData.team - 1)].quadrantes[1], GameDifficulty, ballManager.ballTransform.position.y);
        }
    }

    /// <summary>
    /// Takes a new landing point for the ball. The team that will not play it is arranged first;
    /// the first call during a serve switches the match to InPlay and frees the server to move.
    /// </summary>
    public void NewBallPosition(Vector3 nTarget)
    {
        int teamAct;
        teamAct = CheckTeamToAct(nTarget.x);

        OtherArrange(Mathf.Abs(teamAct - 1));       

        if ((int)GameClass.inGameState == (int)GameClass.InGameStates.CallService)
        {
            GameClass.inGameState = GameClass.InGameStates.InPlay;
			
			GameClass.acting = false;
			GameClass.sacando = false;
            team[GameClass.teamServing].manager[team[GameClass.teamServing].charServing].SetCanMoveValue(true);
        }

        if (GameClass.inGameState == GameClass.InGameStates.InPlay)
        {

            // Arrival flags and acting flags are cleared, so Update arranges the other team again
            // and waits for a new arrival.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    team[i].manager[j].b_Chegou = false;
                    team[i].b_cheguei[j] = false;
                }

                team[i].acting = false;
            }

            setBallTargetPosition(nTarget);

			// For a first touch, or with nobody having touched, GoTeam chooses the character.
			// Otherwise the partner of the last toucher goes: |lastCharTouch - 2 * teamAct - 1|,
			// so last toucher 2 on team 1 gives character 1.
			if (team[teamAct].touchs == 0 || GameClass.lastCharTouch == -1)
			{
				PlayerID = GoTeam(teamAct);
			}
			else
			{
				PlayerID = Mathf.Abs(GameClass.lastCharTouch - (2 * teamAct) - 1);
				// CourtOrderer receives the last toucher as the character that stays, and sends
				// its partner to ball.positions[1].
				CourtOrderer(team[teamAct].touchs, teamAct, Mathf.Abs(PlayerID - 1), 1, false);
			}
        }
    }

    /// <summary>
    /// Returns the index of the character sent to the ball. Each starts measured against
    /// ball.positions[1]. When both quadrants lie on the same side of 2.5, both also consider
    /// positions[2], plus 0, 3 and 4 after the first touch. Otherwise only the character with the
    /// lower quadrant considers 0, 3 and 4. Each keeps its nearest index.
    /// </summary>
    int GoTeam(int teamToGo)
    {
        float Distance0 = Vector3.Distance(ballManager.ball.positions[1], team[teamToGo].tTransform[0].position);
        float Distance1 = Vector3.Distance(ballManager.ball.positions[1], team[teamToGo].tTransform[1].position);
		
		int tryQuad1 = 1;
		int tryQuad2 = 1;
		             
        float size = Vector3.Distance(ballManager.ball.positions[2], team[teamToGo].tTransform[0].position);

        if ((team[teamToGo].quadrantes[0] > 2 && team[teamToGo].quadrantes[1] > 2) || (team[teamToGo].quadrantes[0] < 3 && team[teamToGo].quadrantes[1] < 3))
        {
            float size2 = size;
            
            if(size2 < Distance0)
            {
                tryQuad1 = 2;
                Distance0 = size2;
            }
            
            size2 = Vector3.Distance(ballManager.ball.positions[2], team[teamToGo].tTransform[1].position);

            if(size2 < Distance1)
            {
                tryQuad2 = 2;
                Distance1 = size2;
            }

            if(team[teamToGo].touchs != 0)
            {
                size2 = Vector3.Distance(ballManager.ball.positions[0], team[teamToGo].tTransform[0].position);
                
                if(size2 < Distance0)
                {
                    tryQuad1 = 0;
                    Distance0 = size2;
                }

                size2 = Vector3.Distance(ballManager.ball.positions[0], team[teamToGo].tTransform[1].position);

                if(size2 < Distance1)
                {
                    tryQuad2 = 0;
                    Distance1 = size2;
                }

                size2 = Vector3.Distance(ballManager.ball.positions[3], team[teamToGo].tTransform[0].position);
                
                if(size2 < Distance0)
                {
                    tryQuad1 = 3;
                    Distance0 = size2;
                }

                size2 = Vector3.Distance(ballManager.ball.positions[3], team[teamToGo].tTransform[1].position);

                if(size2 < Distance1)
                {
                    tryQuad2 = 3;
                    Distance1 = size2;
                }
				
				size2 = Vector3.Distance(ballManager.ball.positions[4], team[teamToGo].tTransform[0].position);
                
                if(size2 < Distance0)
                {
                    tryQuad1 = 4;
                    Distance0 = size2;
                }

                size2 = Vector3.Distance(ballManager.ball.positions[4], team[teamToGo].tTransform[1].position);

                if(size2 < Distance1)
                {
                    tryQuad2 = 4;
                    Distance1 = size2;
                }
            }
        }
        else if(team[teamToGo].quadrantes[0] > team[teamToGo].quadrantes[1])
        {
            float size2 = Vector3.Distance(ballManager.ball.positions[0], team[teamToGo].tTransform[1].position);

            if(size2 < Distance1)
            {
                tryQuad2 = 0;
                Distance1 = size2;
            }

            size2 = Vector3.Distance(ballManager.ball.positions[3], team[teamToGo].tTransform[1].position);

            if(size2 < Distance1)
            {
                tryQuad2 = 3;
                Distance1 = size2;
            }
			
			size2 = Vector3.Distance(ballManager.ball.positions[4], team[teamToGo].tTransform[1].position);

            if(size2 < Distance1)
            {
                tryQuad2 = 4;
                Distance1 = size2;
            }
        }
        else
        {
            float size2 = Vector3.Distance(ballManager.ball.positions[0], team[teamToGo].tTransform[0].position);
                
            if(size2 < Distance0)
            {
                tryQuad1 = 0;
                Distance0 = size2;
            }

            size2 = Vector3.Distance(ballManager.ball.positions[3], team[teamToGo].tTransform[0].position);

            if(size2 < Distance0)
            {
                tryQuad1 = 3;
                Distance0 = size2;
            }
			
			size2 = Vector3.Distance(ballManager.ball.positions[4], team[teamToGo].tTransform[0].position);

            if(size2 < Distance0)
            {
                tryQuad1 = 4;
                Distance0 = size2;
            }
		}

        // Before any touch, if one character is in the air the other is sent to block:
        // CourtOrderer with b_Bloqueando sends it to positions[3] and returns that character's
        // index.
        if (team[teamToGo].touchs == 0) /* Se no pulo ninguem tocou, definir bloqueador. */
        {
            if (team[teamToGo].manager[1].jumping || team[teamToGo].manager[0].jumping)
            {
                return team[teamToGo].manager[1].jumping 
                    ? CourtOrderer(team[teamToGo].touchs, teamToGo, 0, tryQuad1, true) 
                    : team[teamToGo].manager[0].jumping ? CourtOrderer(team[teamToGo].touchs, teamToGo, 1, tryQuad1, true) : -1;
            }
        }

        // Otherwise the nearer character goes. CourtOrderer gets the other one as the character
        // that stays and returns its partner, so Distance0 < Distance1 returns 0.
        return Distance0 < Distance1
            ? CourtOrderer(team[teamToGo].touchs, teamToGo, 1, tryQuad1, false)
            : CourtOrderer(team[teamToGo].touchs, teamToGo, 0, tryQuad2, false); 
    }
    
    /// <summary>
    /// Positions the team that will not play the ball: one character goes to the net at x = ±1 in
    /// line with the landing z, and the other goes back to x about 4 to 6.
    /// </summary>
    void OtherArrange(int teamToGo)
    {
    	short aux = -1;
    	Vector3 temp;
    	Vector3 tmp = team[teamToGo].tTransform[0].position;
    	// Faz a outra dupla do time completar o lado adversário.    	

        if (Mathf.Abs(tmp.x) < Mathf.Abs(team[teamToGo].tTransform[1].position.x))
    	{
            // The character closer to the net becomes the net player. A human character 0 within 3
            // of the net always takes that role.
            aux = 0;
    	}
    	else
    	{
            aux = 1;
    	}   

        if (!team[teamToGo].isIA[0])
        {
            if (Mathf.Abs(team[teamToGo].tTransform[0].position.x) < 3)
            {
                   aux = 0;
            }
        }

    	// If the net player is the same as last time, it is sent again and the partner draws a
    	// back spot with z from -1 to 1. A new net player is stored and its partner goes to x = ±6
    	// with z from -2 to 2.
    	if (JogadorNoBloqueio == aux)
    	{
    	    team[teamToGo].manager[(int)JogadorNoBloqueio].Action
		        (((int)Actions.IADontGo),
		        	new Vector3(!team[teamToGo].rightSide ? -1.0f : 1.0f, 0.0f, ballManager.ball.finalPoint.z),
		        	new Vector3(0.0f, 1.0f, 0.0f));

            team[teamToGo].manager[Mathf.Abs(JogadorNoBloqueio - 1)].Action
		        (((int)Actions.IADontGo),
		        	new Vector3((!team[teamToGo].rightSide ? Random.Range(-4.0f, -6.0f) : Random.Range(4.0f, 6.0f)), 0.0f, Random.Range(-1.0f, 1.0f)),
		        	new Vector3(0.0f, 1.0f, 0.0f));
    	}
        else
        {
            JogadorNoBloqueio = aux;
            
            team[teamToGo].manager[Mathf.Abs(JogadorNoBloqueio - 1)].Action
		        (((int)Actions.IADontGo),
		        	new Vector3((!team[teamToGo].rightSide ? -6.0f : 6.0f), 0.0f, Random.Range(2.0f, -2.0f)),
		        	new Vector3(0.0f, 1.0f, 0.0f));
            
            team[teamToGo].manager[(int)JogadorNoBloqueio].Action
		        (((int)Actions.IADontGo),
		        	new Vector3(!team[teamToGo].rightSide ? -1.0f : 1.0f, 0.0f, ballManager.ball.finalPoint.z),
		        	new Vector3(0.0f, 1.0f, 0.0f));
        }
   		
		// With a human character 0, a computer character 1 closer than 3.5 to it is sent to a new
		// target. That target is the offset between them with x tripled and z doubled. x is
		// replaced by ±3.5 outside the side's window, and z is pulled to ±3.5 beyond ±4.5.
		if (!team[teamToGo].isIA[0])
		{			
			if (Vector3.Distance(team[teamToGo].tTransform[0].position, team[teamToGo].tTransform[1].position) < 3.5f)
			{
				temp = team[teamToGo].tTransform[1].position - team[teamToGo].tTransform[0].position;
				
				temp.x = temp.x + ((temp.x) * 2.0f);
				temp.z = temp.z + temp.z;
				
				if(team[teamToGo].rightSide)
				{					
					if(temp.x > -1.0f || temp.x < -10.0f)
					{
						temp.x = -3.5f;
					}					
				}
				else
				{
					if(temp.x < 1.0f || temp.x > 9.0f)
					{
						temp.x = 3.5f;	
					}
				}
				
				if(temp.z > 4.5f)
				{
					temp.z = 3.5f;
				}
				
				if(temp.z < -4.5f)
				{
					temp.z = -3.5f;
				}
				
	            team[teamToGo].manager[1].Action
			        (((int)Actions.IADontGo),
			        	temp,
			        	new Vector3(0.0f, 1.0f, 0.0f));
			}
		}   		
    }
	
	/// <summary>
	/// Before a new rally every character's flags are cleared, its target is set to where it
	/// stands, and it is moved to a start spot chosen as in the spawn loop. Its team's acting flag
	/// is cleared.
	/// </summary>
	void RebootPlayers()
	{
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 2; j++)
			{
				team[i].b_cheguei[j] = false;
				team[i].manager[j].b_Chegou = false;
                team[i].manager[j].b_Go = false;
				team[i].manager[j].target = team[i].tTransform[j].position;
				team[i].tTransform[j].position = new Vector3(!team[i].rightSide ? 
				                                             Random.Range(-7.0f, -3.0f) : Random.Range(3.0f, 7.0f), -0.1f, 2.5f + (0 - j) * 5);
				                                             }
		
			team[i].acting = false;
		}
	}
	
	/// <summary>
	/// Sends the partner of the reporting character to a spot picked by quadrant: 1 and 2 are back
	/// (|x| 4.5 to 7) and 3 and 4 are near the net (|x| 1.5 to 3). Odd quadrants use z from -3 to
	/// -1 and even ones z from 1 to 3, with x negated on the left half. Other quadrants do nothing.
	/// </summary>
	void ArrangePartner(int Quad, int i_Time, int i_Player)
	{
		switch (Quad)
        {
            case 1:
		        team[i_Time].manager[Mathf.Abs(i_Player-1)].Action
		        (((int)Actions.IADontGo),
		        	new Vector3((!team[i_Time].rightSide ? Random.Range(-7.0f, -4.5f) : Random.Range(4.5f, 7.0f)), -0.1f, Random.Range(-1.0f, -3.0f)),
		        	new Vector3(0.0f, 1.0f, 0.0f));
      			break;

            case 2: 
		        team[i_Time].manager[Mathf.Abs(i_Player-1)].Action
		        (((int)Actions.IADontGo),
		        	new Vector3((!team[i_Time].rightSide ? Random.Range(-7.0f, -4.5f) : Random.Range(4.5f, 7.0f)), -0.1f, Random.Range(1.0f, 3.0f)),
		        	new Vector3(0.0f, 1.0f, 0.0f));
		        break;
		        
			case 3: 
		        team[i_Time].manager[Mathf.Abs(i_Player-1)].Action
		        (((int)Actions.IADontGo),
		        	new Vector3((!team[i_Time].rightSide ? Random.Range(-3.0f, -1.5f) : Random.Range(1.5f, 3.0f)), -0.1f, Random.Range(-1.0f, -3.0f)),
		        	new Vector3(0.0f, 1.0f, 0.0f));
		        break;
		        
		    case 4: 
		        team[i_Time].manager[Mathf.Abs(i_Player-1)].Action
		        (((int)Actions.IADontGo),
		        	new Vector3((!team[i_Time].rightSide ? Random.Range(-3.0f, -1.5f) : Random.Range(1.5f, 3.0f)), -0.1f, Random.Range(1.0f, 3.0f)),
		        	new Vector3(0.0f, 1.0f, 0.0f));
		        break;
		}
	}
	
	// esta função recebe os parametros pra tomar a decisão de, qual jogador fazer o quê.
    int CourtOrderer(int Toques, int iTime, int iJogador, int PontoFinal, bool b_Bloqueando)
    {
        Vector3 vCamMov = new Vector3(0.0f, 0.0f, 0.0f);
        Vector3 pontoFin, auxVtor;

		// A block request sends iJogador itself to ball.positions[3] and returns it, without
		// moving the partner.
		if(b_Bloqueando)
		{
			team[iTime].manager[iJogador].Action(((int)Actions.IAGo), 
				ballManager.ball.positions[3],
      			new Vector3(0.0f, 1.0f, 0.0f));
			return iJogador;
		}
		
		switch (Toques)
        {
            case 0: // primeiro toque
            	Vector3 tempTransform = team[iTime].tTransform[iJogador].position;
            	if(tempTransform.z > 0.0f)
            	{	
	                vCamMov = new Vector3(team[iTime].rightSide ? 2.0f : -2.0f, 
									0, 
									Random.Range(2.0f, 4.0f));
            	}
            	else
            	{
	                vCamMov = new Vector3(team[iTime].rightSide ? 2.0f : -2.0f, 
									0, 
									Random.Range(-2.0f, -4.0f));
            	}
                break;
            case 1: // segundo toque
                vCamMov = new Vector3((!team[iTime].rightSide ? -2.0f : 2.0f), 
					0, (team[iTime].tTransform[Mathf.Abs(iJogador - 1)].position.z > 0.0f)
					? Random.Range(-4.0f, -3.0f) : Random.Range(4.0f, 3.0f));
					
				break;
            case 2: // terceiro toque
            	if(ballManager.ball.positions[PontoFinal].z > 0.0f)
            	{
	                vCamMov = new Vector3((!team[iTime].rightSide ? -4.5f : 4.5f), 0, Random.Range(-1.5f, -4.0f));
            	}
            	else
            	{
	                vCamMov = new Vector3((!team[iTime].rightSide ? -4.5f : 4.5f), 0, Random.Range(1.5f, 4.0f));
            	}
                break;
        }
        
        // On a third touch, a partner within 3 of positions[4] takes that point instead.
        if(Toques == 2 && Distance2d(team[iTime].tTransform[Mathf.Abs(iJogador - 1)].position, ballManager.ball.positions[4]) < 3.0f)
        {
        	PontoFinal = 4;
        }
        
        pontoFin = ballManager.ball.positions[PontoFinal];
        
        auxVtor = vCamMov;

        if (team[iTime].rightSide)
        {
			if (auxVtor.x <= -0.5)
			{
				auxVtor.x = 0.5f;
			}
			
			// The target x is kept on the team's own half at 0.5 from the net. A first touch
			// landing beyond x = ±9 is pulled in to ±8.
			if (ballManager.ball.positions[PontoFinal].x <= 0.0f)
            {
                pontoFin.x = 0.5f;
			}
			
            if (ballManager.ball.finalPoint.x > 9.0f && Toques == 0)
            {
                pontoFin.x = 8.0f;
			}
        }
        else
        {
			if (auxVtor.x >= 0.5)
			{
				auxVtor.x = -0.5f;
			}
			
            if (ballManager.ball.positions[PontoFinal].x >= 0.0f)
            {
                pontoFin.x = -0.5f;
			}
			
            if (ballManager.ball.finalPoint.x < -9.0f && Toques == 0)
            {
                pontoFin.x = -8.0f;
			}
        }
		
        if (Toques == 0)
        {
            // On a first touch the partner goes to the landing point, moved 0.3 toward the net, if
            // the ball lands inside |x| < 9.15 and |z| < 4.75 or if iJogador touched last.
            // Otherwise only iJogador moves, to pontoFin, and nobody chases the ball.
            if (Mathf.Abs(ballManager.ball.finalPoint.x) < 9.15f && Mathf.Abs(ballManager.ball.finalPoint.z) < 4.75f || GameClass.lastCharTouch == iTime * 2 + iJogador)
            {
                Vector3 ve2;
                if (ballManager.ball.finalPoint.x > 0.0f)
                {
                    ve2 = ballManager.ball.finalPoint + new Vector3(-0.3f, 0.0f, 0.0f);
                }
                else
                {
                    ve2 = ballManager.ball.finalPoint + new Vector3(0.3f, 0.0f, 0.0f);
                }

                team[iTime].manager[Mathf.Abs(iJogador - 1)].Action
                    (((int)Actions.IAGo),
                    ve2,
                    new Vector3(0.0f, 1.0f, 0.0f));

                team[iTime].manager[iJogador].Action
                    (((int)Actions.IADontGo),
                    vCamMov,
                    new Vector3(0.0f, 1.0f, 0.0f));
            }
            else
            {
                team[iTime].manager[iJogador].Action
                    (((int)Actions.IADontGo),
                    pontoFin,
                    new Vector3(0.0f, 1.0f, 0.0f));
            }
                           
        }
        else if (!ballManager.ball.willHitNet)
        {   
        	// After the first touch the partner goes to the target unless it made the last touch,
        	// which would be a double touch.
        	int teamPlayer = (iTime * 2) + Mathf.Abs(iJogador - 1);
			
			if(teamPlayer != GameClass.lastCharTouch)
			{
	            team[iTime].manager[Mathf.Abs(iJogador - 1)].Action
	                        (((int)Actions.IAGo),
	                         pontoFin,
	                         new Vector3(0.0f, 1.0f, 0.0f));
			}
             
            team[iTime].manager[iJogador].Action
                        (((int)Actions.IADontGo),
                         vCamMov,
                         new Vector3(0.0f, 1.0f, 0.0f));
        }
        else
        {
            // se vai virar a rede, o parceiro vai ao ponto de contato com a rede
            team[iTime].manager[Mathf.Abs(iJogador - 1)].Action
                        (((int)Actions.IAGo),
                         ballManager.ball.willHitNetPoint,
                         new Vector3(0.0f, 1.0f, 0.0f));

            team[iTime].manager[iJogador].Action
                        (((int)Actions.IADontGo),
                         vCamMov,
                         new Vector3(0.0f, 1.0f, 0.0f));
        }

        // The ball manager is told which of its candidate points was chosen.
        ballManager.setTargetPoint(PontoFinal);

        return Mathf.Abs(iJogador - 1);
    }

    void FazedorDePeixinho()
    {      
    }

    /// <summary>
    /// Builds the table of opponent pairs; a 1 in [a][b] with a &lt; b means the pair cannot be
    /// drawn. Marking the lower triangle and diagonal leaves only a &lt; b pairs, and six rows
    /// suffice because the smaller index is never 6. Column 6 is closed when the secret character
    /// is off, and every pair with a selected character is closed. Selected 0 and 1 with the secret
    /// character on leave the 10 pairs among 2 to 6.
    /// </summary>
    byte[][] InitializeDeathMatch(bool secretPlayerEnabled, int selectedPlayer1, int selectedPlayer2)
    {
        byte[][] matchs = new byte[][]{new byte[7], new byte[7],
                                        new byte[7], new byte[7],
                                            new byte[7], new byte[7]};

        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j <= i; j++)
            {
                matchs[i][j] = 1;
            }
        }

        if (!secretPlayerEnabled)
        {
            for (int i = 0; i < 6; i++)
            {
                matchs[i][6] = 1;
            }
        }

        if (selectedPlayer1 < 6)
        {
            for (int i = selectedPlayer1 + 1; i < 7; i++)
            {
                matchs[selectedPlayer1][i] = 1;
            }
        }

        for (int i = 0; i < selectedPlayer1; i++)
        {
            matchs[i][selectedPlayer1] = 1;
        }

        if (selectedPlayer2 < 6)
        {
            for (int i = selectedPlayer2 + 1; i < 7; i++)
            {
                matchs[selectedPlayer2][i] = 1;
            }
        }

        for (int i = 0; i < selectedPlayer2; i++)
        {
            matchs[i][selectedPlayer2] = 1;
        }

        return matchs;
    }

    /// <summary>
    /// Orders the pair so that the smaller index is the row. Equal indices hit the marked diagonal
    /// and return false; distinct values in 0 to 6 keep the row within the six rows.
    /// </summary>
    bool CanDoMatch(int player1, int player2, byte[][] matchs)
    {
        if (player2 < player1)
        {
            int tmp = player1;
            player1 = player2;
            player2 = tmp;
        }

        if (matchs[player1][player2] == 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Marks the pair, in either order, as played and returns the same array.
    /// </summary>
    byte[][] RemoveMatch(int player1, int player2, byte[][] matchs)
    {
        if (player2 < player1)
        {
            int tmp = player1;
            player1 = player2;
            player2 = tmp;         
        }
        
        matchs[player1][player2] = 1;
        return matchs;
    }

	// Determina a animação do personagem que bateu na bola,
	// de acordo com os argumento que essa determina
	public void WhatAnimation(PlayerCommunication pData)
	{			
		if(GameClass.teamServing != pData.team || team[GameClass.teamServing].charServing != pData.id ||
			(int)GameClass.inGameState != (int)GameClass.InGameStates.CallService) // essa linha é importante pra fazer o jogador acertar o saque!
		{
        	if(GameClass.inGameState != GameClass.InGameStates.Victory && GameClass.inGameState != GameClass.InGameStates.Defeat) // essa linha é importante pra fazer o jogador acertar o corte!
			{
			Vector3 ballPosition = ballManager.ballTransform.position;			
			Vector3 playerPosition = team[pData.team].tTransform[pData.id].position;
			RENROFENController player = team[pData.team].manager[pData.id];
			float JD = Distance2d(ballPosition, playerPosition);

			// With the ball over the opponents' half, a character near the net (|x| under 1.5)
			// pressing Pulo plays Toque or Manchete when nobody has touched yet, split at height
			// 2.3, and Bloqueio otherwise. Farther back the split is at 2.5.
			if((team[pData.team].rightSide && ballPosition.x < 0.0f) || (!team[pData.team].rightSide && ballPosition.x > 0.0f))
			{
				if(Mathf.Abs(playerPosition.x) < 1.5f)
				{
					if(pData.action == (int)Actions.Pulo)
					{
						if((int)GameClass.inGameState == (int)GameClass.InGameStates.CallService ||
							GameClass.lastCharTouch == -1)
						{
							if(ballPosition.y > 2.3f)
							{
								player.PlayerAnimate(((int)Actions.Toque));
							}
							else
							{
								player.PlayerAnimate(((int)Actions.Manchete));
							}
						}
						else
						{
							player.PlayerAnimate(((int)Actions.Bloqueio));
						}
					}
					else if(pData.action == (int)Actions.Manchete)
					{
						player.PlayerAnimate(((int)Actions.Toque), pData.destino);
					}
				}
				else
				{
					if(pData.action == (int)Actions.Pulo)
					{
						if(ballPosition.y > 2.5f)
						{
							player.PlayerAnimate(((int)Actions.Toque));
						}
						else
						{
							player.PlayerAnimate(((int)Actions.Manchete));
						}
					}
					else if(pData.action == (int)Actions.Manchete)
					{
						player.PlayerAnimate(((int)Actions.Toque), pData.destino);
					}
				}
			}
			else
			{
				// animações de puxe / pulo
				if(team[pData.team].manager[pData.id].jumping)
				{
					if(pData.action == (int)Actions.Pulo)
					{
						player.PlayerAnimate(((int)Actions.Largadinha));
					}
					else if(pData.action == (int)Actions.Manchete)
					{
						player.PlayerAnimate(((int)Actions.Cortada));
					}
				}
				else
				{
					if(ballPosition.y > 5.3f)
					{
						if(pData.action == (int)Actions.Pulo)
						{
							player.PlayerAnimate(((int)Actions.Pulo));
						}
						else if(pData.action == (int)Actions.Manchete)
						{
							if(GameClass.lastCharTouch != -1)
							{
								player.PlayerAnimate(((int)Actions.Toque), pData.destino);
							}
							else
							{
								player.PlayerAnimate(((int)Actions.Manchete), pData.destino);								
							}
						}
					}
					// alto
					else if(ballPosition.y > 2.5f)
					{
						if(pData.action == (int)Actions.Pulo)
						{
							Vector3 temporaryFinalPoint;
							if(team[pData.team].touchs < 2)
							{
								temporaryFinalPoint = team[pData.team].tTransform[Mathf.Abs(pData.id - 1)].position;
							}
							else
							{
								temporaryFinalPoint = pData.destino;
							}
							if(pData.action == (int)Actions.Pulo)
							{
								if(JD > 3.2f)
								{
									player.PlayerAnimate(((int)Actions.Manchete), temporaryFinalPoint);
								}
								else if(JD > 2.3f)
								{
									player.PlayerAnimate(((int)Actions.Manchete), temporaryFinalPoint);
								}
								else if(GameClass.lastCharTouch != -1)
								{
									player.PlayerAnimate(((int)Actions.Toque), temporaryFinalPoint);
								}
								else
								{
									player.PlayerAnimate(((int)Actions.Manchete), temporaryFinalPoint);
								}
							}
							else if(pData.action == (int)Actions.Manchete)
							{
								if(GameClass.lastCharTouch != -1)
								{
									player.PlayerAnimate(((int)Actions.Toque));
								}
								else
								{                            		
									player.PlayerAnimate(((int)Actions.Manchete));
								}
							}
						}
						else if(pData.action == (int)Actions.Manchete)
						{
							if(JD > 3.2f)
							{
								if(Distance2d(team[pData.team].tTransform[pData.id].position, ballManager.ball.finalPoint) > 0.5f)
								{
									player.PlayerAnimate(((int)Actions.Peixinho), pData.destino);
								}
								else
								{
									player.PlayerAnimate(((int)Actions.Manchete), pData.destino);
								}                          	  
							}
							else if(JD > 2.6f)
							{
								player.PlayerAnimate(((int)Actions.Manchete), pData.destino);
							}
							else if(GameClass.lastCharTouch != -1)
							{
								player.PlayerAnimate(((int)Actions.Toque), pData.destino);
							}
							else
							{
								player.PlayerAnimate(((int)Actions.Manchete), pData.destino);
							}
						}
					}
					// medio
					else if(ballPosition.y > 1.3f)
					{
						if(JD > 2.7f)
						{
							if((int)GameClass.inGameState != (int)GameClass.InGameStates.CallService)
							{
								if(pData.action == (int)Actions.Pulo)
								{
									if(team[pData.team].touchs < 2)
									{
										if(Distance2d(team[pData.team].tTransform[pData.id].position, ballManager.ball.finalPoint) > 0.5f)
										{
											player.PlayerAnimate(((int)Actions.Peixinho), 
												team[pData.team].tTransform[Mathf.Abs(pData.id - 1)].position);
										}
										else
										{
											player.PlayerAnimate(((int)Actions.Manchete), 
												team[pData.team].tTransform[Mathf.Abs(pData.id - 1)].position);
										}
									}
									else
									{
										if(Distance2d(team[pData.team].tTransform[pData.id].position, ballManager.ball.finalPoint) > 0.5f)
										{
											player.PlayerAnimate(((int)Actions.Peixinho), pData.destino);
										}
										else
										{
											player.PlayerAnimate(((int)Actions.Manchete), pData.destino);
										}                              	
									}
								}
								else if(pData.action == (int)Actions.Manchete)
								{
									if(Distance2d(team[pData.team].tTransform[pData.id].position, ballManager.ball.finalPoint) > 0.5f)
									{
										player.PlayerAnimate(((int)Actions.Peixinho), pData.destino);
									}
									else
									{
										player.PlayerAnimate(((int)Actions.Manchete), pData.destino);
									}                         
								}
							}
							else
							{
								player.PlayerAnimate(((int)Actions.Manchete));
							}
						}
						else if(JD > 1.65f)
						{
							if(pData.action == (int)Actions.Pulo)
							{
								if(team[pData.team].touchs < 2)
								{
									player.PlayerAnimate(((int)Actions.Peixinho), 
										team[pData.team].tTransform[Mathf.Abs(pData.id - 1)].position);
								}
								else
								{
									player.PlayerAnimate(((int)Actions.Peixinho), pData.destino);
								}
							}
							else if(pData.action == (int)Actions.Manchete)
							{
								player.PlayerAnimate(((int)Actions.Peixinho), pData.destino);
							}
						}
						else
						{
							if(pData.action == (int)Actions.Pulo)
							{
								if(team[pData.team].touchs < 2)
								{
									player.PlayerAnimate(((int)Actions.Manchete), 
										team[pData.team].tTransform[Mathf.Abs(pData.id - 1)].position);
								}
								else
								{
									player.PlayerAnimate(((int)Actions.Manchete), pData.destino);
								}
							}
							else if(pData.action == (int)Actions.Manchete)
							{
								player.PlayerAnimate(((int)Actions.Manchete), pData.destino);
							}
						}
					}
					// baixo.
					else if(ballPosition.y > 0.3f)
					{
						if(JD > 1.65f)
						{
							if((int)GameClass.inGameState != (int)GameClass.InGameStates.CallService)
							{
								if(pData.action == (int)Actions.Pulo)
								{
									if(team[pData.team].touchs < 2)
									{
										if(Distance2d(team[pData.team].tTransform[pData.id].position, ballManager.ball.finalPoint) > 0.5f)
										{
											player.PlayerAnimate(((int)Actions.Peixinho), 
												team[pData.team].tTransform[Mathf.Abs(pData.id - 1)].position);
										}
										else
										{
											player.PlayerAnimate(((int)Actions.Manchete), 
												team[pData.team].tTransform[Mathf.Abs(pData.id - 1)].position);
										}
									}
									else
									{
										if(Distance2d(team[pData.team].tTransform[pData.id].position, ballManager.ball.finalPoint) > 0.5f)
										{
											player.PlayerAnimate(((int)Actions.Peixinho), pData.destino);
										}
										else
										{
											player.PlayerAnimate(((int)Actions.Manchete), pData.destino);
										}                              	
									}
								}
								else if(pData.action == (int)Actions.Manchete)
								{
									if(Distance2d(team[pData.team].tTransform[pData.id].position, ballManager.ball.finalPoint) > 0.5f)
									{
										player.PlayerAnimate(((int)Actions.Peixinho), pData.destino);
									}
									else
									{
										player.PlayerAnimate(((int)Actions.Manchete), pData.destino);
									}                         
								}
							}
							else
							{
								player.PlayerAnimate(((int)Actions.Manchete));
							}
						}
						else
						{
							if(pData.action == (int)Actions.Pulo)
							{
								if(team[pData.team].touchs < 2)
								{
									player.PlayerAnimate(((int)Actions.Manchete), 
										team[pData.team].tTransform[Mathf.Abs(pData.id - 1)].position);
								}
								else
								{
									player.PlayerAnimate(((int)Actions.Manchete), pData.destino);
								}
							}
							else if(pData.action == (int)Actions.Manchete)
							{
								player.PlayerAnimate(((int)Actions.Manchete), pData.destino);
							}
						}
					}
					else if((int)GameClass.inGameState != (int)GameClass.InGameStates.CallService)
					{
						if(JD > 1.6f)
						{
							if(Distance2d(team[pData.team].tTransform[pData.id].position, ballManager.ball.finalPoint) > 0.5f)
							{
								player.PlayerAnimate(((int)Actions.Peixinho), ballManager.ball.finalPoint);
							}
							else
							{
								player.PlayerAnimate(((int)Actions.Manchete), ballManager.ball.finalPoint);
							}						
						}
						else
						{
							player.PlayerAnimate(((int)Actions.Manchete), ballManager.ball.finalPoint);
						}
					}
					else 
					{
						player.PlayerAnimate(((int)Actions.Manchete));
					}						
				}
			}
			}
		}
	}

    /// <summary>
    /// Records a touch that CanTouchBall granted. It clears the team's arrival flags, stores the
    /// toucher in lastCharTouch and zeroes the opponents' count. It counts the touch unless the
    /// action is Bloqueio (5), so a block followed by three touches is still legal.
    /// </summary>
    public void PlayerSpecialTouch(PlayerCommunication pData, int action)
    {
        team[pData.team].b_cheguei[0] = false;
        team[pData.team].b_cheguei[1] = false;
        team[pData.team].acting = false;

        int tempLstChTh = GameClass.lastCharTouch;
        GameClass.lastCharTouch = (int)(pData.team * 2 + pData.id);
        team[Mathf.Abs(pData.team - 1)].touchs = 0;
        if (action != 5)
        {
            team[pData.team].touchs += 1;
        }

        int touchs = team[pData.team].touchs;

        // Button 1, Largadinha (18) or a count above 2 sends the ball to the controller's
        // ballDestiny instead of the pass target.
        if (pData.action == 1 || action == 18 || team[pData.team].touchs > 2)
        {
            pData.destino = team[pData.team].manager[pData.id].ballDestiny;
        }

        ballManager.Action(action, pData.destino, touchs, pData.power, pData.precision, pData.jogador);

		// A fourth counted touch gives the point to the other team.
		if (team[pData.team].touchs > 3 || (pData.team == GameClass.teamServing && GameClass.lastCharTouch == -1))
		{
			Ponto(Mathf.Abs(pData.team - 1));
		}
		else if (tempLstChTh == -1)
		{
			if (pData.team == GameClass.teamServing && pData.id != team[GameClass.teamServing].charServing)
			{
				Ponto(Mathf.Abs(GameClass.teamServing - 1));
			}
		}
    }

    /// <summary>
    /// Switches to the chosen gameplay camera. The other two are deactivated, referencePlayer is
    /// turned, the same per-camera look as in Start is applied, and the billboards and ball manager
    /// are repointed before activeCamera is stored in both places.
    /// </summary>
    public void ChangeCamera(int selectedCamera)
    {
        gamePlayCameras[selectedCamera].SendMessage("Activate");
        if (selectedCamera == 0)
        {
            referencePlayer.eulerAngles = new Vector3(0, 90, 0);
        }
        else
        {
            referencePlayer.eulerAngles = new Vector3(0, 270, 0);
        }
    	
        for (int i = 0; i < 3; i++)
        {
            if (i != selectedCamera)
            {
                gamePlayCameras[i].SendMessage("Deactivate");
            }
        }

        if (selectedCamera == 0)
        {
            billboards[8].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            billboards[7].renderer.material.color = new Vector4(billboards[7].renderer.material.color.r, billboards[7].renderer.material.color.g, billboards[7].renderer.material.color.b, 0.6f);
            billboards[8].renderer.material.color = new Vector4(billboards[8].renderer.material.color.r, billboards[8].renderer.material.color.g, billboards[8].renderer.material.color.b, 0.6f);
            predioAtras.renderer.enabled = true;

			postes[0].color = new Vector4(0.0f, 0.0f, 0.0f, 0.25f);
	        postes[1].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
        }
        else
        {
            billboards[8].transform.localScale = new Vector3(1f, 1f, 1f);
            billboards[7].renderer.material.color = new Vector4(billboards[7].renderer.material.color.r, billboards[7].renderer.material.color.g, billboards[7].renderer.material.color.b, 1f);
            billboards[8].renderer.material.color = new Vector4(billboards[8].renderer.material.color.r, billboards[8].renderer.material.color.g, billboards[8].renderer.material.color.b, 1f);
            predioAtras.renderer.enabled = false;

            postes[0].color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
	        postes[1].color = new Vector4(0.0f, 0.0f, 0.0f, 0.25f);
        }

        Transform camTransform = (Transform)gamePlayCameras[selectedCamera].GetComponent("Transform");

        for (int i = 0; i < billboardsScript.Length; i++)
        {
            billboardsScript[i].cameraToLook = camTransform;
        }

        ballManager.cameraToLook = camTransform;

        activeCamera = selectedCamera;
        GameClass.activeCamera = selectedCamera;
    }
}
