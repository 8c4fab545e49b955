/*
 * Checks the loading manager and the input helpers, each put alone into a cleared scene and driven
 * with Engine steps and simulated keys: loading progress and the menu request, Escape pausing and
 * unpausing, InputControl's axes and buttons, KeyManager's ramping axes, and Replay's bounded
 * recording played back in order.
 */
using UnityEngine;
using Xunit;

// The loading manager and the input parts, each started in the stand-in as a scene would start it.
public class EntradaTests
{
	/// <summary>
	/// Clears the scene, adds T to a new object named after the type, and runs one Engine.Step so
	/// the component has had a frame before the test uses it.
	/// </summary>
	static T Novo<T>() where T : Component
	{
		Partida.Limpa();
		T c = new GameObject(typeof(T).Name).AddComponent<T>();
		Engine.Step();
		return c;
	}

	[Fact]
	public void OGerenciadorDeCargaFicaEntreCenasMedeAsCenasBaixadasEPedeOMenuComTodas()
	{
		Partida.Limpa();
		System.IO.StringWriter saida = new System.IO.StringWriter();
		Engine.Out = saida;
		Engine.RegisterLevel(0, () => new GameObject("mestre").AddComponent<RENROFENMasterManager>());
		Application.LoadLevel(0);
		Engine.Run(0.1f);
		RENROFENMasterManager mestre = (RENROFENMasterManager)GameObject.Find("mestre").GetComponent("RENROFENMasterManager");
		// The asserted progress matches registered levels out of five, 0 to 4: level 0 alone gives
		// 1 / 5 = 0.2, levels 0 to 3 give 4 / 5 = 0.8, and the menu load appears only once level 4
		// is added.
		Assert.Equal(0.2f, Partida.Campo<float>(mestre, "overallProgressGUI"), 3);
		for (int i = 1; i < 4; i++) Engine.RegisterLevel(i, () => { });
		Engine.Run(0.1f);
		Assert.Equal(0.8f, Partida.Campo<float>(mestre, "overallProgressGUI"), 3);
		Assert.DoesNotContain("load 1", saida.ToString());
		Engine.RegisterLevel(4, () => { });
		Engine.Run(0.1f);
		Assert.Contains("load 1", saida.ToString());
		Assert.NotNull(GameObject.Find("mestre"));

		// Escape pausa e despausa a tela de jogo
		typeof(RENROFENMasterManager).GetField("gameState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.SetValue(mestre, RENROFENMasterManager.GameState.Game);
		Inicio.Comanda("0.05 escape");
		Assert.True(Partida.Campo<bool>(mestre, "isPaused"));
		// A frame without escape lets the key go up, so the next escape is a fresh press; a key
		// held over both frames would not read as pressed again.
		Inicio.Comanda("0.05");
		Inicio.Comanda("0.05 escape");
		Assert.False(Partida.Campo<bool>(mestre, "isPaused"));
	}

	[Fact]
	public void OControleLeOsNomesDoJogadorEArredondaOsEixosComOFator()
	{
		InputControl controle = Novo<InputControl>();
		controle.Initialize(1, 1, true, -0.5f);
		Engine.SetKeys("right", "a");
		Engine.Step();
		Assert.Equal(0, controle.xAxis);
		Assert.True(controle.button1Down && controle.button1);
		Engine.Run(0.2f);
		Assert.Equal(1, controle.xAxis);
		Assert.False(controle.button1Down);
		Engine.SetKeys("down");
		Engine.Step();
		Assert.True(controle.button1Up);
		Assert.Equal(0, controle.yAxis);
		Engine.Run(0.3f);
		Assert.Equal(-1, controle.yAxis);

		controle.Initialize(2, 2, false, 0.5f);
		Engine.SetKeys("l", "q");
		Engine.Run(0.1f);
		Assert.InRange(controle.xAxis, 0.2f, 0.4f);
		Assert.True(controle.button1);
		controle.DisableInputs();
		Engine.Run(0.1f);
		Assert.Equal(0, controle.xAxis);
		Assert.False(controle.button1);
		controle.EnableInputs();
		Engine.Step();
		Assert.True(controle.button1);
	}

	[Fact]
	public void OsEixosDoKeyManagerSobemATresPorSegundoEZeramAoSoltar()
	{
		KeyManager teclas = Novo<KeyManager>();
		teclas.SetHorizontalAxisKeys("right", "left");
		teclas.SetVerticalAxisKeys("up", "down");
		Engine.SetKeys("right", "left", "down");
		float h = 0, v = 0;
		// Even with right and left held together h rises, reaching 0.3 after six steps while down
		// alone gives -0.3; thirty more steps hold it at 1.
		for (int i = 0; i < 6; i++) { Engine.Step(); h = teclas.Horizontal(); v = teclas.Vertical(); }
		Assert.Equal(0.3f, h, 3);
		Assert.Equal(-0.3f, v, 3);
		for (int i = 0; i < 30; i++) { Engine.Step(); h = teclas.Horizontal(); }
		Assert.Equal(1, h);
		Engine.SetKeys();
		Engine.Step();
		Assert.Equal(0, teclas.Horizontal());
	}

	[Fact]
	public void OReplayGuardaOsUltimosTresSegundosETocaDeVoltaEmOrdem()
	{
		GameObject jogador = Novo<Animation>().gameObject;
		Replay replay = new Replay(jogador, 3);
		replay.limited = true;
		// States at x 0 to 239 are recorded; with the three-second limit, playback is expected to
		// start near x 60, so the earliest ones have been dropped.
		for (int i = 0; i < 240; i++) replay.Record(new BehaviourState(new Vector3(i, 0, 0), Quaternion.identity, "none", 0));
		replay.Play();
		Assert.True(replay.isPlaying);
		float primeiro = jogador.transform.position.x;
		Assert.InRange(primeiro, 58, 62);
		int quadros = 1;
		while (replay.isPlaying && quadros < 1000) { replay.Play(); quadros++; }
		Assert.Equal(239, jogador.transform.position.x);
		// Playback must take about two Play calls per unit of x from the first position to 239,
		// within two calls either way.
		Assert.InRange(quadros, 2 * (239 - primeiro) - 2, 2 * (239 - primeiro) + 2);
	}
}
