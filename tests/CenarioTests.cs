/*
 * Runs the match scene through Partida and checks the scenery and helper scripts: cars braking for
 * obstacles and returning to the start of their route, the plane flying its goals, spectators
 * walking and reacting to the ball, billboards and the court logo, the net's animation, game and
 * replay cameras, shadows and head tracking, and the sponsor logo. Each test builds a fresh
 * Partida, moves objects or sets fields by hand, drives it with Roda and Ate, and asserts on
 * positions, components, animations or written output.
 */
using UnityEngine;
using Xunit;

// The scripts on the match scene's scenery, cameras and helpers, as the start places them.
public class CenarioTests
{
	/// <summary>
	/// Zeroes the y of both vectors before measuring, so only the turn about the vertical axis
	/// counts and a height difference between billboard and camera adds nothing to the angle.
	/// </summary>
	static float AnguloHorizontal(Vector3 frente, Vector3 para) => Vector3.Angle(new Vector3(frente.x, 0, frente.z), new Vector3(para.x, 0, para.z));

	[Fact]
	public void OCarroFreiaDentroDoCarStopEVoltaAAndarQuandoSai()
	{
		Partida p = new Partida();
		GameObject.Find("carro1").SetActiveRecursively(false);	// só um carro na rua
		GameObject carro = GameObject.Find("carro0");
		carsManager c = (carsManager)carro.GetComponent("carsManager");
		// The car must first be running with currentVelocity above 3, so the stop checked below
		// comes from real motion.
		Assert.True(p.Ate(() => c.running && Partida.Campo<float>(c, "currentVelocity") > 3, 30));
		GameObject obstaculo = new GameObject("obstaculo");
		obstaculo.AddComponent<BoxCollider>().size = new Vector3(1, 1, 1);
		// A unit box is put 3.5 units ahead along the car's forward and 0.8 up, and the car is
		// then expected to stop for it.
		obstaculo.transform.position = carro.transform.position + carro.transform.forward * 3.5f + new Vector3(0, 0.8f, 0);
		Assert.True(p.Ate(() => !c.running, 1));
		Vector3 parado = carro.transform.position;
		p.Roda(1);
		// Exact equality: the stopped car may not creep at all during that second.
		Assert.Equal(parado, carro.transform.position);
		// Dropping the box to y -50 takes it out of the way, and half a second must then be enough
		// for the car to run and move again.
		obstaculo.transform.position = new Vector3(0, -50, 0);
		p.Roda(0.5f);
		Assert.True(c.running);
		Assert.NotEqual(parado, carro.transform.position);
	}

	[Fact]
	public void NoFimDoCaminhoOCarroVoltaAoComecoUmaVezSo()
	{
		Partida p = new Partida();
		GameObject carro = GameObject.Find("carro0");
		carsManager c = (carsManager)carro.GetComponent("carsManager");
		Vector3 fim = c.caminho[c.caminho.Length - 1];
		Assert.True(p.Ate(() => Vector3.Distance(carro.transform.position, fim) < 3, 70));
		// Exact equality with the first path point, so the return is a jump, not an approach.
		Assert.True(p.Ate(() => carro.transform.position == c.caminho[0], 12));
		// uma volta só: depois de partir, nenhuma volta atrasada o para de novo no começo
		Assert.True(p.Ate(() => c.running, 11));
		Assert.False(p.Ate(() => !c.running, 5));
	}

	[Fact]
	public void OAviaoPassaPelosObjetivosVoltaAoInicioOuSeRetira()
	{
		Partida p = new Partida();
		GameObject aviao = GameObject.Find("aviao");
		WalkingPlane w = (WalkingPlane)aviao.GetComponent("WalkingPlane");
		Assert.True(p.Ate(() => Vector3.Distance(aviao.transform.position, w.goals[0]) < 0.3f, 6));
		Assert.True(p.Ate(() => Vector3.Distance(aviao.transform.position, w.goals[1]) < 0.3f, 11));
		Assert.True(p.Ate(() => aviao.transform.position.x < -59, 1));
		w.loop = false;
		// With loop off, the plane's WalkingPlane component is expected to go away, and the
		// position must then stay frozen.
		Assert.True(p.Ate(() => aviao.GetComponent("WalkingPlane") == null, 20));
		Vector3 fim = aviao.transform.position;
		p.Roda(1);
		Assert.Equal(fim, aviao.transform.position);
	}

	[Fact]
	public void OEspectadorDeixaOPontoEmQueEstaEReageQuandoABolaOAcerta()
	{
		Partida p = new Partida();
		GameObject espectador = GameObject.Find("espectador");
		ChinaControl china = (ChinaControl)espectador.GetComponent("ChinaControl");
		Vector3 inicio = espectador.transform.position;
		// The spectator starts on the x of the path's second point, not the first.
		Assert.Equal(china.caminho[1].x, inicio.x);
		Assert.True(p.Ate(() => Mathf.Abs(espectador.transform.position.x - inicio.x) > 1, 40));
		// The ball is put one unit above the spectator, and one short step must switch chinaState
		// to Bolada and start the bolada animation.
		p.Bola.ballTransform.position = espectador.transform.position + new Vector3(0, 1, 0);
		p.Roda(0.05f);
		Assert.Equal("Bolada", Partida.Campo<object>(china, "chinaState").ToString());
		Assert.True(espectador.animation.IsPlaying("bolada"));

		// com só dois pontos no caminho ele também anda
		GameObject outro = (GameObject)Object.Instantiate(espectador);
		((ChinaControl)outro.GetComponent("ChinaControl")).caminho = new Vector3[] { new Vector3(-8, 0, 12), new Vector3(-3, 0, 12) };
		// After one step the clone with a two-point path stands on the second point's x, -3, as
		// the original started on its second point.
		p.Roda(0.05f);
		Assert.Equal(-3, outro.transform.position.x);
		Assert.True(p.Ate(() => outro.transform.position.x < -4, 40));
		Assert.False(p.Escreveu("exception"));
	}

	[Fact]
	public void OsOutdoorsViramParaACameraAtivaEOLogoSegueSuaAncora()
	{
		Partida p = new Partida();
		Transform camera = p.Jogo.gamePlayCameras[GameClass.activeCamera].transform;
		p.Roda(0.05f);
		foreach (GameObject outdoor in p.Jogo.billboards)
			Assert.InRange(AnguloHorizontal(outdoor.transform.forward, camera.position - outdoor.transform.position), 0, 1);

		Transform ancora = GameObject.Find("ancoraDoLogo").transform;
		ancora.localPosition = new Vector3(2, 1, 3);
		p.Roda(0.05f);
		Vector3 logo = GameObject.Find("logoNaQuadra").transform.localPosition;
		// From anchor (2, 1, 3) the logo keeps x but gets y 0.922 and z 2.6, so it is not a plain
		// copy of the anchor.
		Assert.Equal(2, logo.x, 3);
		Assert.Equal(0.922f, logo.y, 3);
		Assert.Equal(2.6f, logo.z, 3);
	}

	[Fact]
	public void ARedeTocaSuaAnimacaoQuandoABolaBateNela()
	{
		Partida p = new Partida();
		Animation rede = p.Jogo.rede.animation;
		GameClass.inGameState = GameClass.InGameStates.InPlay;
		p.Bola.ballTransform.position = new Vector3(-6, 0.5f, 0);
		p.Bola.ChangeMovement(new Vector3(4, 2, 0), false, false);
		// The net must be still before the throw, so the later IsPlaying comes from the ball.
		Assert.False(rede.IsPlaying("anim1"));
		Assert.True(p.Ate(() => rede.IsPlaying("anim1"), 3));
	}

	[Fact]
	public void AsCamerasDeJogoMiramEntreOsJogadoresEAsDeReplaySeguemABola()
	{
		Partida p = new Partida();
		RENROFENCameraControl controle = (RENROFENCameraControl)p.Jogo.gameCams[0].GetComponent("RENROFENCameraControl");
		p.Roda(3);
		float min = Mathf.Infinity, max = Mathf.NegativeInfinity;
		foreach (Transform t in controle.playersArray) { min = Mathf.Min(min, t.position.x); max = Mathf.Max(max, t.position.x); }
		// Rounded to whole units, the look point's x must be halfway between the players' smallest
		// and largest x.
		Assert.Equal((min + max) / 2, controle.pointToLook.position.x, 0);
		// todos do mesmo lado da origem: o meio é o deles, não o da origem
		for (int i = 0; i < 4; i++) controle.playersArray[i] = new GameObject("alvo" + i) { transform = { position = new Vector3(2 + i, 0, 1 + i) } }.transform;
		p.Roda(3);
		Assert.Equal(3.5f, controle.pointToLook.position.x, 1);
		Assert.Equal(2.5f, controle.pointToLook.position.z, 1);

		p.PontoPara(0);
		Assert.True(p.Ate(() => p.Escreveu("show replay"), 10));
		p.Roda(0.1f);
		Transform bola = p.Bola.ballTransform;
		CameraManager replays = (CameraManager)p.Jogo.GetComponent("CameraManager");
		// The replay camera in use is the one with depth 5; the ball camera must be 1 unit from
		// the ball and camera 3 must face it within a degree.
		Camera ativa = System.Array.Find(replays.cameras, c => c.depth == 5);
		Assert.NotNull(ativa);
		Assert.True(ativa.enabled);
		Transform naBola = p.Jogo.replayCameraNaBola.transform;
		Assert.Equal(1, Vector3.Distance(naBola.position, bola.position), 2);
		Transform mira = replays.cameras[3].transform;
		Assert.InRange(Vector3.Angle(mira.forward, bola.position - mira.position), 0, 1);
	}

	[Fact]
	public void AsSombrasSeguemOsJogadoresEACabecaOlhaParaABola()
	{
		Partida p = new Partida();
		p.Roda(0.1f);
		int sombras = 0, cabecas = 0;
		foreach (GameObject go in Engine.SceneObjects)
		{
			Follower sombra = (Follower)go.GetComponent("Follower");
			LookAtBall cabeca = (LookAtBall)go.GetComponent("LookAtBall");
			// ++sombras > 0 is always true, so the condition is only that a Follower exists, and
			// the counter rises in the same test; each shadow must sit exactly at its target plus
			// addVector.
			if (sombra != null && ++sombras > 0) Assert.Equal(sombra.target.position + sombra.addVector, go.transform.position);
			if (cabeca != null && ++cabecas > 0) Assert.Same(p.Bola.ballTransform, cabeca.target);
		}
		Assert.Equal(4, sombras);
		Assert.Equal(4, cabecas);

		// A second Partida from another setup string uses Seguidor shadows, checked only on x and
		// z so their height is free.
		p = new Partida("0:1:0:0:0:");
		p.Roda(0.1f);
		sombras = 0;
		foreach (GameObject go in Engine.SceneObjects)
		{
			Seguidor sombra = (Seguidor)go.GetComponent("Seguidor");
			if (sombra == null) continue;
			sombras++;
			Assert.Equal(sombra.target.position.x, go.transform.position.x);
			Assert.Equal(sombra.target.position.z, go.transform.position.z);
		}
		Assert.Equal(4, sombras);
	}

	[Fact]
	public void OLogoDoPatrocinadorEntraGiraESai()
	{
		Partida p = new Partida();
		GameObject logotipo = ((cameraHUD)p.Jogo.patrocinador.GetComponent("cameraHUD")).logotipoTransform.gameObject;
		Assert.False(logotipo.active);
		p.Jogo.patrocinador.SendMessage("Entra");
		p.Roda(1);
		Assert.True(logotipo.active);
		Assert.True(p.Jogo.patrocinador.camera.enabled);
		// Exact comparisons: the spin must end at a yaw of exactly 0 and a scale of exactly 0.3.
		Assert.True(p.Ate(() => logotipo.transform.eulerAngles.y == 0 && logotipo.transform.localScale.x == 0.3f, 5));
		Assert.True(p.Ate(() => !logotipo.active, 10));
	}
}
