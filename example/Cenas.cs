// The host's part (what the Unity editor's scenes and prefabs hold): builds scene 0 (the "loading"
// object) and scene 1 (the match), wired as the scripts' public fields say, with blank placeholder art.
using UnityEngine;

/// <summary>
/// Each scene is built in code by a static method handed to Engine.RegisterLevel; the builders
/// create objects and set the components' public fields directly, and the textures, materials and
/// sounds come from the small helpers at the end.
/// </summary>
public static class Cenas
{
	/// <summary>
	/// Inicio.Comeca calls this before Application.LoadLevel(0), so both builders are registered
	/// before any scene is loaded.
	/// </summary>
	public static void Registra()
	{
		Engine.RegisterLevel(0, Carregando);
		Engine.RegisterLevel(1, Partida);
	}

	static void Carregando()
	{
		// The object must be named "loading" and carry a component of that class: Inicio.Pagina
		// finds it with GameObject.Find("loading"), gets the component by its type name and calls
		// StartGame on it.
		Novo("loading").AddComponent<loading>();
	}

	static void Partida()
	{
		// The match's manager scripts and an AudioSource share one object, GameManager; charCam,
		// the replay cameras and the HUD are made its children below.
		GameObject gm = Novo("GameManager");
		RENROFENGameManager jogo = gm.AddComponent<RENROFENGameManager>();
		gm.AddComponent<InputControl>();
		CameraManager replays = gm.AddComponent<CameraManager>();
		Som(gm);

		// quadra (chão sólido em y = -0.12) e paredes
		Caixa(Novo("quadra"), new Vector3(0, -0.62f, 0), new Vector3(26, 1, 16), false);
		// Walls sit just outside the 26 x 16 court: i 0 and 1 are the x walls at ±13.5, 1 thick
		// and 17 long, so their inner faces are at x = ±13; i 2 and 3 are the z walls at ±8.5, 28
		// long, inner faces at z = ±8. Centred at y = 1 with height 4, each spans y -1 to 3.
		for (int i = 0; i < 4; i++)
		{
			GameObject parede = Novo("parede" + i, null, new Vector3(i == 0 ? 13.5f : i == 1 ? -13.5f : 0, 1, i == 2 ? 8.5f : i == 3 ? -8.5f : 0));
			parede.tag = "Paredes";
			Caixa(parede, Vector3.zero, i < 2 ? new Vector3(1, 4, 17) : new Vector3(28, 4, 1), false);
		}

		// câmeras de jogo: a 0 vê a quadra de -z (referencePlayer a 90°), a 1 e a 2 de +z (270°)
		jogo.gamePlayCameras = new Camera[3];
		// gamePlayCameras and gameCams are separate arrays that hold the same three Camera
		// components.
		jogo.gameCams = new Camera[3];
		for (int i = 0; i < 3; i++)
		{
			// The names are Camera, Camera2 and Camera3; i = 0 stands at (0, 6, -18), i = 1 at (0,
			// 8, 18) and i = 2 at (0, 10, 18).
			GameObject c = Novo(i == 0 ? "Camera" : "Camera" + (i + 1), null, new Vector3(0, 6 + 2 * i, i == 0 ? -18 : 18));
			// Only the first gameplay camera gets the MainCamera tag.
			if (i == 0) c.tag = "MainCamera";
			Camera camera = c.AddComponent<Camera>();
			RENROFENRefRotation rotacao = c.AddComponent<RENROFENRefRotation>();
			// Each camera's RENROFENRefRotation takes the camera's own transform as referencial,
			// with a pitch of 20 and a yaw of 0 for camera 0 and 180 for the two on the +z side.
			rotacao.referencial = c.transform;
			rotacao.referencialRotation = new Vector3(20, i == 0 ? 0 : 180, 0);
			RENROFENCameraControl controle = c.AddComponent<RENROFENCameraControl>();
			// Each camera gets its own empty look target, pontoDeVista0 to 2, created unparented
			// at the origin.
			controle.pointToLook = Novo("pontoDeVista" + i).transform;
			jogo.gamePlayCameras[i] = camera;
			jogo.gameCams[i] = camera;
		}
		// charCam is a child of GameManager at its origin and is not in either camera array above.
		jogo.charCam = Novo("charCam", gm).AddComponent<Camera>();

		// câmeras do replay (CameraManager); a 2 segue a bola (CameraNaBola), as outras miram nela
		replays.cameras = new Camera[9];
		// The nine replay cameras alternate sides, x = -12 for even i and 12 for odd, and step
		// along z as 3i - 12, from -12 to 12; for example, i = 4 sits at (-12, 3, 0).
		for (int i = 0; i < 9; i++)
		{
			GameObject c = Novo("cameraReplay" + i, gm, new Vector3(i % 2 == 0 ? -12 : 12, 3, 3 * i - 12));
			replays.cameras[i] = c.AddComponent<Camera>();
			if (i == 2) c.AddComponent<CameraNaBola>();
			else c.AddComponent<CameraSimplyTargeted>();
		}
		// replayCameraNaBola must be the object of replays.cameras[2], the only one given
		// CameraNaBola, so the two indices have to change together.
		jogo.replayCameraNaBola = replays.cameras[2].gameObject;
		jogo.finalCameras = new Camera[2];
		// Two end cameras at z = -10 and z = 10 start disabled, each with an Animation holding one
		// clip named Default built with length 3.
		for (int i = 0; i < 2; i++)
		{
			GameObject c = Novo("cameraFinal" + i, null, new Vector3(0, 4, -10 + 20 * i));
			jogo.finalCameras[i] = c.AddComponent<Camera>();
			jogo.finalCameras[i].enabled = false;
			Clipes(c.AddComponent<Animation>(), 3, "Default");
		}

		// cenário
		jogo.rede = Novo("rede");
		// The net's Animation holds two clips, anim1 and anim2, both built with length 1.
		Clipes(jogo.rede.AddComponent<Animation>(), 1, "anim1", "anim2");
		jogo.rede.AddComponent<RedeAnimation>();
		jogo.billboards = new GameObject[9];
		// Nine billboards stand in a row along z = 11, with x from -16 to 16 in steps of 4, each
		// with a Renderer and a billboard component.
		for (int i = 0; i < 9; i++)
		{
			jogo.billboards[i] = Novo("outdoor" + i, null, new Vector3(-16 + 4 * i, 2, 11));
			jogo.billboards[i].AddComponent<Renderer>();
			jogo.billboards[i].AddComponent<billboard>();
		}
		jogo.predioAtras = Novo("predioAtras", null, new Vector3(0, 10, 40));
		jogo.predioAtras.AddComponent<Renderer>();
		jogo.pedestres = new GameObject[] { Novo("pedestre0", null, new Vector3(-20, 0, 14)), Novo("pedestre1", null, new Vector3(20, 0, 14)) };
		jogo.postes = Materiais(2);
		// ballTarget starts at x = 600, z = 700, well outside the court; Inicio.Olha reports it by
		// this name.
		jogo.ballTarget = Novo("ballTarget", null, new Vector3(600, -0.1914117f, 700)).transform;
		jogo.referencePlayer = Novo("referencePlayer").transform;
		jogo.referenceIA = Novo("referenceIA").transform;
		// Som adds an AudioSource with a new clip and returns the same object, so one line
		// creates, equips and assigns each of these objects.
		jogo.versusScreen = Som(Novo("somDoVersus"));
		jogo.objectTrilha = Som(Novo("trilha"));
		jogo.pitacosDaTorcida = Som(Novo("pitacosDaTorcida"));
		jogo.texturaDeTorcida = Som(Novo("texturaDeTorcida"));
		jogo.sonsDeTorcida = Som(Novo("sonsDeTorcida"));
		// soundsToPlay gets 8 clips of length 2 and trilhasFinais 3 of length 20.
		jogo.soundsToPlay = Sons(8, 2);
		jogo.trilhasFinais = Sons(3, 20);

		// uniformes, nomes e materiais dos 7 personagens
		jogo.Uniforms = Texturas(7);
		jogo.UniformShorts = Texturas(2);
		jogo.NomePlayer = Texturas(19);
		jogo.ShirtMaterial = Materiais(7);
		jogo.ShortMaterial = Materiais(7);
		jogo.NameMaterial = Materiais(7);

		// prefabs: personagens, marcas do humano, sombras e a bola
		AudioClip[] sonsDoJogador = Sons(4, 1);
		jogo.players = new GameObject[7];
		for (int i = 0; i < 7; i++) jogo.players[i] = Jogador(i, sonsDoJogador);
		jogo.playerMarks = new GameObject[] { Prefab(Novo("marcaDoJogador0")), Prefab(Novo("marcaDoJogador1")) };
		// The shadow prefab keeps CharacterShadow and its Follower disabled; the Follower is set
		// running with an offset of 0.02 along y, and a child camera carries
		// CharacterShadowHelper.
		GameObject sombra = Novo("sombraDoPersonagem");
		sombra.AddComponent<CharacterShadow>().enabled = false;
		Follower seguidor = sombra.AddComponent<Follower>();
		seguidor.running = true;
		seguidor.addVector = new Vector3(0, 0.02f, 0);
		seguidor.enabled = false;
		GameObject cameraDaSombra = Novo("cameraDaSombra", sombra);
		cameraDaSombra.AddComponent<Camera>();
		cameraDaSombra.AddComponent<CharacterShadowHelper>();
		jogo.charShadowCaster = Prefab(sombra);
		// sombraRuim is a second, separate prefab whose only script, Seguidor, starts disabled.
		GameObject sombraRuim = Novo("sombraRuim");
		sombraRuim.AddComponent<Seguidor>().enabled = false;
		jogo.sombraRuim = Prefab(sombraRuim);
		jogo.ballManagerPrefab = Bola();

		// HUD
		GameObject hud = Novo("HUD", gm);
		HUD_Manager h = hud.AddComponent<HUD_Manager>();
		jogo.HUDMasterObj = hud;
		h.gameManager = jogo;
		h.RENROFENSkin = new GUISkin();
		h.speed = 2;
		// The three banners come from Faixa already inactive; only matchObj gets an AudioSource.
		h.replayObj = Faixa("replay", false);
		h.matchObj = Faixa("match", true);
		h.pointObj = Faixa("point", false);
		// Tx's last argument sets the GUITexture's enabled flag: true creates the element shown,
		// false creates it hidden.
		h.bordaTexture = Tx("borda", hud, true);
		h.backCloseMaxTexture = Tx("fundoDosBotoes", hud, true);
		h.closeTexture = Tx("fechar", hud, true);
		// Close gets exitClick and full screen gets fullscreenClick; only the full-screen button
		// also gets rollover textures.
		h.closeTexture.gameObject.AddComponent<exitClick>();
		h.maxTexture = Tx("telaCheia", hud, true);
		h.maxTexture.gameObject.AddComponent<fullscreenClick>();
		Rollover(h.maxTexture);
		h.placarTexture = Tx("placar", hud, false);
		// scoreContainer and jogo.HUD_points are the same two-element array, so both see the same
		// score texts.
		h.scoreContainer = new GUIText[] { Tt("pontos0", hud, false), Tt("pontos1", hud, false) };
		jogo.HUD_points = h.scoreContainer;
		h.playerNames = new GUITexture[7];
		// The seven name textures on the scoreboard are all created hidden.
		for (int i = 0; i < 7; i++) h.playerNames[i] = Tx("nomeNoPlacar" + i, hud, false);
		h.frase = Tt("frase", hud, false);
		h.cam1 = Tx("cam1", hud, false);
		h.cam2 = Tx("cam2", hud, false);
		// cameraToActive holds a gameplay camera index: cam1 selects camera 0 (the -z side) and
		// cam2 camera 2; camera 1 has no button.
		h.cam1.gameObject.AddComponent<cameraToActivate>().cameraToActive = 0;
		h.cam2.gameObject.AddComponent<cameraToActivate>().cameraToActive = 2;
		Rollover(h.cam1);
		Rollover(h.cam2);
		// The game manager holds the same two GUITexture components as the HUD, not copies.
		jogo.cam1 = h.cam1;
		jogo.cam2 = h.cam2;
		h.janelaInstrucoes = Tx("janelaInstrucoes", hud, false);
		h.janelaInstrucoes.gameObject.AddComponent<InstClick2>();
		h.botaoInstrucoes = Tx("botaoInstrucoes", hud, false);
		// The instructions button holds the window in Janelinha; the window itself carries
		// InstClick2.
		h.botaoInstrucoes.gameObject.AddComponent<InstClick>().Janelinha = h.janelaInstrucoes;
		h.filtroTexture = Tx("filtro", hud, false);
		h.jogadorTexture = Texturas(7);
		h.posicoes = new GUITexture[4];
		for (int i = 0; i < 4; i++) h.posicoes[i] = Tx("retrato" + i, hud, false);
		// The fade texture starts hidden and its object also gets an AudioSource.
		jogo.FadeTexture = Tx("fade", hud, false);
		Som(jogo.FadeTexture.gameObject);

		// tela de versus
		h.VersusContainer = Novo("versus", hud);
		h.versusBarraTexture = Tx("barraDoVersus", h.VersusContainer, true);
		h.versusVSTexture = Tx("vs", h.VersusContainer, true);
		h.versusBackgroundTexture = Tx("fundoDoVersus", h.VersusContainer, true);
		h.nVitoriasFrase = Tt("vitoriasFrase", h.VersusContainer, true);
		h.nVitoriasVersus = Tt("vitoriasVersus", h.VersusContainer, true);
		h.NomeJogadores = new GUIText[4];
		for (int i = 0; i < 4; i++) h.NomeJogadores[i] = Tt("nomeJogador" + i, h.VersusContainer, true);
		h.VersusContainer.SetActiveRecursively(false);

		// hexágonos com os nomes e os pontos
		h.hexagonosPai = Novo("hexagonos", hud);
		h.hexagonosLeft = new GUITexture[4];
		h.hexagonosRight = new GUITexture[4];
		h.nomesLeft = new GUIText[4];
		h.nomesLeftSombra = new GUIText[4];
		h.nomesRight = new GUIText[4];
		h.nomesRightSombra = new GUIText[4];
		for (int i = 0; i < 4; i++)
		{
			h.hexagonosLeft[i] = Tx("hexagonoEsquerdo" + i, h.hexagonosPai, true);
			h.hexagonosRight[i] = Tx("hexagonoDireito" + i, h.hexagonosPai, true);
			h.nomesLeft[i] = Tt("nomeEsquerdo" + i, h.hexagonosPai, true);
			h.nomesLeftSombra[i] = Tt("sombraDoNomeEsquerdo" + i, h.hexagonosPai, true);
			h.nomesRight[i] = Tt("nomeDireito" + i, h.hexagonosPai, true);
			h.nomesRightSombra[i] = Tt("sombraDoNomeDireito" + i, h.hexagonosPai, true);
		}
		h.placarLeft = Tt("placarEsquerdo", h.hexagonosPai, true);
		h.placarRight = Tt("placarDireito", h.hexagonosPai, true);
		// Hex_text holds the same two score texts as placarLeft and placarRight.
		jogo.Hex_text = new GUIText[] { h.placarLeft, h.placarRight };
		h.hexagonosPai.SetActiveRecursively(false);

		// tela de derrota
		h.DerrotaPai = Novo("derrota", hud);
		h.barraGameOverTexture = Tx("barraDaDerrota", h.DerrotaPai, true);
		h.entreRankingTexture = Tx("entreNoRanking", h.DerrotaPai, false);
		h.okTexture = Tx("ok", h.DerrotaPai, false);
		h.okTexture.gameObject.AddComponent<okClick>();
		h.trocarDuplaTexture = Tx("trocarDupla", h.DerrotaPai, true);
		h.trocarDuplaTexture.gameObject.AddComponent<changeTeamClick>();
		Rollover(h.trocarDuplaTexture);
		h.jogarNovamenteTexture = Tx("jogarNovamente", h.DerrotaPai, true);
		h.jogarNovamenteTexture.gameObject.AddComponent<resetGameClick>();
		Rollover(h.jogarNovamenteTexture);
		h.splashTexture = Tx("splash", h.DerrotaPai, false);
		h.nomeFinalBlack = Tt("nomeFinalSombra", h.DerrotaPai, false);
		// Only the final name's shadow text gets its own new Material.
		h.nomeFinalBlack.material = new Material();
		h.nomeFinal = Tt("nomeFinal", h.DerrotaPai, false);
		h.nVitoriasDerrota = Tt("vitoriasNaDerrota", h.DerrotaPai, true);
		h.rankingDerrota = Tt("rankingNaDerrota", h.DerrotaPai, true);
		h.itensDesbloqueados = new GUITexture[8];
		// Eight unlocked-item slots, all created hidden.
		for (int i = 0; i < 8; i++) h.itensDesbloqueados[i] = Tx("itemDesbloqueado" + i, h.DerrotaPai, false);
		h.DerrotaPai.SetActiveRecursively(false);

		// câmera do HUD: faixas, logotipo do patrocinador
		GameObject cameraHud = Novo("CameraHUD");
		h.CameraHUD = cameraHud.AddComponent<Camera>();
		h.CameraHUD.enabled = false;
		Som(cameraHud);
		cameraHUD ch = cameraHud.AddComponent<cameraHUD>();
		ch.replayTransform = h.replayObj.transform;
		ch.matchTransform = h.matchObj.transform;
		ch.pointTransform = h.pointObj.transform;
		GameObject logotipo = Som(Novo("logotipo"));
		logotipo.active = false;
		ch.logotipoTransform = logotipo.transform;
		ch.tocadorDaTrilha = jogo.objectTrilha;
		// patrocinador refers to this whole CameraHUD object, not to the logotipo.
		jogo.patrocinador = cameraHud;
		// The court logo at (0, 0.1, -6) gets as logoTrans a separate unparented anchor at (0,
		// 0.2, -5.6), 0.4 further along +z and 0.1 higher.
		Novo("logoNaQuadra", null, new Vector3(0, 0.1f, -6)).AddComponent<logo>().logoTrans = Novo("ancoraDoLogo", null, new Vector3(0, 0.2f, -5.6f)).transform;

		// arredores: o espectador, os carros na rua e o avião
		GameObject china = Novo("espectador", null, new Vector3(-6, 0, 9));
		// The spectator has four animations of length 2 and a 1 x 2 x 1 trigger box centred at y =
		// 1, so the box covers y 0 to 2.
		Clipes(china.AddComponent<Animation>(), 2, "idle", "caminhada", "escrevendo", "bolada");
		Caixa(china, new Vector3(0, 1, 0), new Vector3(1, 2, 1), true);
		ChinaControl espectador = china.AddComponent<ChinaControl>();
		// The path runs along z = 9 from x = -8 to 8 through four points at speed 1.2; the shadow
		// is a separate unparented object.
		espectador.caminho = new Vector3[] { new Vector3(-8, 0, 9), new Vector3(-3, 0, 9), new Vector3(3, 0, 9), new Vector3(8, 0, 9) };
		espectador.speed = 1.2f;
		espectador.shadow = Novo("sombraDoEspectador").transform;
		// Both cars start at the same point; each has a solid 2 x 1.5 x 4 body box, four wheels at
		// x = ±1 and z = ±1.4 (r 0 and 1 on the -x side, even r at +z) and a bumper trigger.
		for (int i = 0; i < 2; i++)
		{
			GameObject carro = Novo("carro" + i, null, new Vector3(-15.6f, 0.24f, -57.15f));
			Caixa(carro, new Vector3(0, 0.8f, 0), new Vector3(2, 1.5f, 4), false);
			for (int r = 0; r < 4; r++) Novo("roda" + r, carro, new Vector3(r < 2 ? -1 : 1, 0.3f, r % 2 == 0 ? 1.4f : -1.4f)).AddComponent<carWheelRotation>();
			// The bumper trigger is centred 3.2 ahead with depth 2, so it covers local z 2.2 to
			// 4.2, just past the body box's front at z = 2.
			GameObject sensor = Novo("paraChoque", carro, new Vector3(0, 0.8f, 3.2f));
			Caixa(sensor, Vector3.zero, new Vector3(2, 1.5f, 2), true);
			sensor.AddComponent<CarStop>();
			carro.AddComponent<carsManager>();
		}
		WalkingPlane aviao = Novo("aviao", null, new Vector3(-60, 30, 20)).AddComponent<WalkingPlane>();
		// The plane starts at x = -60 and has goals at x = -20 and 60, all at height 30 and z =
		// 20, with speed 8 and loop on.
		aviao.goals = new Vector3[] { new Vector3(-20, 30, 20), new Vector3(60, 30, 20) };
		aviao.speed = 8;
		aviao.loop = true;
	}

	// personagem i: controlador, animações, gatilhos do corpo, mão e cabeça
	static GameObject Jogador(int i, AudioClip[] sons)
	{
		// Each character is a prefab tagged Player; Inicio.Olha finds players by their
		// RENROFENController component, looked up by type name.
		GameObject j = Novo("Jogador" + i);
		j.tag = "Player";
		CharacterController corpo = j.AddComponent<CharacterController>();
		// The capsule has centre y = 1, height 2 and radius 0.4, so it spans y 0 to 2 above the
		// object's origin.
		corpo.center = new Vector3(0, 1, 0);
		corpo.radius = 0.4f;
		corpo.height = 2;
		Animation anim = j.AddComponent<Animation>();
		// Clips are grouped by length: 1 for movement and plays, 0.5 for caindo, 1.5 for the dives
		// and bloqueio, and 2 for reactions, points, victories and defeats.
		Clipes(anim, 1, "forward", "idle1", "idle2", "idleSaque", "back", "left", "right", "rightWalk", "leftWalk", "forwardRight",
			"forwardLeft", "backRight", "backLeft", "walk", "levantaBolaNormal", "levantaBolaViagem", "toque", "manchete", "saque",
			"pulo", "cortada", "largadinha");
		Clipes(anim, 0.5f, "caindo");
		Clipes(anim, 1.5f, "frontSidePeixinho", "rightSidePeixinho", "leftSidePeixinho", "bloqueio");
		Clipes(anim, 2, "lamento1", "lamento2", "lamento3", "ponto1", "ponto2", "ponto3", "ponto4", "vitoria1", "vitoria2",
			"vitoria3", "vitoria4", "boladaForte", "boladaFraca", "boladaMedia", "derrota1", "derrota2");
		// idle2 is set to loop before it is played, and controle.idle below names the same clip.
		anim["idle2"].wrapMode = WrapMode.Loop;
		anim.Play("idle2");		// o clipe que a animação toca sozinha
		Som(j);
		j.AddComponent<InputControl>();
		RENROFENController controle = j.AddComponent<RENROFENController>();
		controle.speed = 6;
		controle.power = 1;
		controle.precision = 1;
		controle.targetSpeed = 5;
		controle.idle = "idle2";
		controle.playerSounds = sons;
		// The hand reference sits at (0.3, 1.8, 0.4) local to the player; the head child at (0,
		// 1.8, 0) gets LookAtBall, which points back to the player's transform.
		controle.handReference = Novo("mao", j, new Vector3(0.3f, 1.8f, 0.4f)).transform;
		Novo("cabeca", j, new Vector3(0, 1.8f, 0)).AddComponent<LookAtBall>().playerPos = j.transform;
		j.AddComponent<CutActions>().speed = 5;
		// Each trigger sits on a child named after its script; in local height they cover toque
		// 1.8 to 3.4, manchete 0.4 to 1.8, cortada 2.3 to 3.7 and bloqueio 2.4 to 4.0, while
		// peixinho covers 0 to 0.8 and reaches furthest forward, z -0.1 to 1.7.
		Gatilho<TriggerToque>(j, new Vector3(0, 2.6f, 0.3f), new Vector3(1.4f, 1.6f, 1.4f));
		Gatilho<TriggerManchete>(j, new Vector3(0, 1.1f, 0.4f), new Vector3(1.6f, 1.4f, 1.6f));
		Gatilho<TriggerCortada>(j, new Vector3(0, 3, 0.3f), new Vector3(1.4f, 1.4f, 1.4f));
		Gatilho<TriggerBloqueio>(j, new Vector3(0, 3.2f, 0.3f), new Vector3(1.6f, 1.6f, 1));
		Gatilho<TriggerPeixinho>(j, new Vector3(0, 0.4f, 0.8f), new Vector3(1.6f, 0.8f, 1.8f));
		// Prefab passes the object to Engine.MakePrefab and returns that same object, which
		// becomes players[i].
		return Prefab(j);
	}

	// a bola e seu gerenciador
	static GameObject Bola()
	{
		// The ball manager carries BallClass, an AudioSource and RENROFENBallManager; the ball,
		// its shadow and two sound objects are its children.
		GameObject bm = Novo("ballmanager");
		BallClass voo = bm.AddComponent<BallClass>();
		// ChangeMovement writes angles[0..3] and positions[0..4], so these arrays need at least 4
		// and 5 entries.
		voo.positions = new Vector3[5];
		voo.angles = new float[4];
		voo.fHeight = 0.2f;
		// ChangeMovement restores angVelocity to fixAngVelocity when keepVelocity is false;
		// Initialize copies refPoint to GameClass.courtRef.
		voo.fixAngVelocity = 1.8f;
		voo.refPoint = new Vector3(9, 0, 4.7f);
		Som(bm);
		RENROFENBallManager m = bm.AddComponent<RENROFENBallManager>();
		m.ball = voo;
		// The ball child must keep the name bola, because Inicio.Olha reports it by that name; it
		// is tagged ball and gets a 0.4 trigger box.
		m.ballObject = Novo("bola", bm);
		m.ballObject.tag = "ball";
		Caixa(m.ballObject, Vector3.zero, new Vector3(0.4f, 0.4f, 0.4f), true);
		// Initialize sets this Renderer's material texture from ballTextures[selectedBall]; with
		// four textures, only selectedBall 0 to 3 is in range.
		m.ballObject.AddComponent<Renderer>();
		voo.particle = m.ballObject.AddComponent<ParticleEmitter>();
		// ChangeMovement starts each flight from ballTransform.position, and Initialize places the
		// ball through its localPosition.
		m.ballTransform = m.ballObject.transform;
		// Initialize takes ballShadow's transform for ballShadowTransform.
		m.ballShadow = Novo("sombraDaBola", bm);
		m.somDeBomba = Som(Novo("somDeBomba", bm));
		m.gemidos = Som(Novo("gemidos", bm));
		m.ballTextures = Texturas(4);
		// Six groan clips of length 1 and ten ball sounds of length 0.5.
		m.soundsGemidos = Sons(6, 1);
		m.ballSounds = Sons(10, 0.5f);
		// hitEffect and glowEffect get the billboard component; the two ground effects in effects
		// do not.
		m.hitEffect = Efeito("efeitoDeBatida", true);
		m.glowEffect = Efeito("brilho", true);
		m.effects = new GameObject[] { Efeito("marcaNaAreia", false), Efeito("rachadura", false) };
		return Prefab(bm);
	}

	static GameObject Efeito(string nome, bool billboard)
	{
		GameObject e = Novo(nome);
		e.AddComponent<Renderer>();
		if (billboard) e.AddComponent<billboard>();
		return Prefab(e);
	}

	/// <summary>
	/// Faixa returns an inactive scene object with a Renderer and objectSwing, not a prefab.
	/// </summary>
	static GameObject Faixa(string nome, bool comSom)
	{
		GameObject f = Novo(nome);
		f.AddComponent<Renderer>();
		f.AddComponent<objectSwing>();
		if (comSom) Som(f);
		f.active = false;
		return f;
	}

	static void Rollover(GUITexture botao)
	{
		rolloverButton r = botao.gameObject.AddComponent<rolloverButton>();
		// The normal and rollover states get two separate textures.
		r.normalTexture = Textura();
		r.rolloverTexture = Textura();
	}

	static void Gatilho<T>(GameObject jogador, Vector3 centro, Vector3 tamanho) where T : MonoBehaviour
	{
		// The trigger child is named after T, for example TriggerToque, and its box is placed in
		// the player's local space.
		GameObject g = Novo(typeof(T).Name, jogador);
		Caixa(g, centro, tamanho, true);
		g.AddComponent<T>();
	}

	static GameObject Novo(string nome, GameObject pai = null, Vector3 posicao = default(Vector3))
	{
		GameObject go = new GameObject(nome);
		// The parent is set before localPosition, so posicao is read in the parent's space; with
		// no parent it is a world position, and the default puts the object at the origin.
		if (pai != null) go.transform.parent = pai.transform;
		go.transform.localPosition = posicao;
		return go;
	}

	static GameObject Prefab(GameObject go)
	{
		Engine.MakePrefab(go);
		return go;
	}

	static void Caixa(GameObject go, Vector3 centro, Vector3 tamanho, bool gatilho)
	{
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.center = centro;
		c.size = tamanho;
		c.isTrigger = gatilho;
	}

	static GUITexture Tx(string nome, GameObject pai, bool visivel)
	{
		GUITexture t = Novo(nome, pai).AddComponent<GUITexture>();
		t.texture = Textura();
		// The text or texture object exists either way; visivel only sets the component's enabled
		// flag.
		t.enabled = visivel;
		return t;
	}

	static GUIText Tt(string nome, GameObject pai, bool visivel)
	{
		// No text is set here; only the enabled flag is.
		GUIText t = Novo(nome, pai).AddComponent<GUIText>();
		t.enabled = visivel;
		return t;
	}

	static GameObject Som(GameObject go)
	{
		// Each call adds a new AudioSource whose clip is a new AudioClip built with 1.
		go.AddComponent<AudioSource>().clip = new AudioClip(1);
		return go;
	}

	static void Clipes(Animation anim, float duracao, params string[] nomes)
	{
		// Every name in one call gets a new clip of the same length.
		foreach (string nome in nomes) anim.AddClip(new AnimationClip(duracao), nome);
	}

	static AudioClip[] Sons(int n, float duracao)
	{
		AudioClip[] sons = new AudioClip[n];
		for (int i = 0; i < n; i++) sons[i] = new AudioClip(duracao);
		return sons;
	}

	// arte em branco
	static Texture Textura()
	{
		// Each call makes a new 1 x 1 RGB24 texture without mipmaps, so no two fields share a
		// texture.
		return new Texture2D(1, 1, TextureFormat.RGB24, false);
	}

	static Texture[] Texturas(int n)
	{
		Texture[] t = new Texture[n];
		for (int i = 0; i < n; i++) t[i] = Textura();
		return t;
	}

	static Material[] Materiais(int n)
	{
		Material[] m = new Material[n];
		for (int i = 0; i < n; i++) m[i] = new Material();
		return m;
	}
}
