/*
 * Plays whole points and matches through Partida: PontoPara and Queda set where the ball lands,
 * then Ate waits on GameClass.inGameState, the team points and the log lines the HUD writes. Each
 * test builds a new Partida, which resets the static game state, so a victoryCounter or
 * canPlayWithSecretPlayer set here carries only through that test. Private members of the game
 * manager are reached by name through Partida.Campo and Partida.Chama, and HUD buttons are pressed
 * with Engine.Click and Engine.Hover.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// Points, replay, the end of the match and the HUD's buttons, through the match scene of the start.
public class PontosTests
{
	/// <summary>
	/// Counts the log lines that end with the text, to tell how many times something was shown or
	/// loaded rather than whether it appeared at all.
	/// </summary>
	static int Linhas(Partida p, string fim) => p.Saida.ToString().Split('\n').Count(l => l.EndsWith(fim));

	[Fact]
	public void UmPontoMudaOPlacarComemoraEVaiAoProximoSaque()
	{
		Partida p = new Partida();
		p.PontoPara(0);
		Assert.True(p.Escreveu("text pontos0 \"1\""));
		Assert.True(p.Escreveu("text placarEsquerdo \"1\""));
		// Both the winning and the losing team's first cut-action player must be animating after
		// the point.
		Assert.True(p.Ate(() => p.Time(0).cutActions[0].playingAnimation && p.Time(1).cutActions[0].playingAnimation, 3));
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.CallService, 15));
		// Team 0 won the point, so it serves next.
		Assert.Equal(0, GameClass.teamServing);
		Assert.False(p.Escreveu("exception"));

		// as comemorações que viram o personagem antes do clipe (ponto2, ponto4 e as vitórias) o tocam
		CutActions c = p.Time(1).cutActions[1];
		// The clip name comes from the index: 6 gives ponto2, 8 gives ponto4, and 9 to 12 give
		// vitoria1 to vitoria4 (11 - 8 = 3).
		foreach (int i in new[] { 6, 8, 9, 10, 11, 12 })
		{
			c.PlayStaticCutAction(i);
			string clipe = i < 9 ? "ponto" + (i - 4) : "vitoria" + (i - 8);
			Assert.True(p.Ate(() => c.animation.IsPlaying(clipe), 4), clipe);
		}
	}

	[Fact]
	public void DentroDaQuadraPerdeQuemDefendiaForaPerdeQuemTocouPorUltimoOuQuemSacou()
	{
		Partida p = new Partida();
		// The first two landings differ only in z, 4.5 against 5.2, so the line between in and out
		// lies between those values.
		p.Queda(5, 4.5f);				// dentro, na metade do time 1
		Assert.Equal(1, p.Time(0).points);
		p.Queda(5, 5.2f);				// fora, saque sem toque: ponto de quem recebia
		Assert.Equal(1, p.Time(1).points);
		// Waits for the next rally so that the serve, which sets lastCharTouch to -1, has run
		// before the touch is forced.
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.InPlay, 20));
		GameClass.lastCharTouch = 0;	// o humano tocou por último
		// x -10 is beyond team 0's baseline, 1 m in front of the human's serve spot at -11, so it
		// is out. lastCharTouch 0 or 1 is a team 0 player and 2 or 3 is a team 1 player, so each
		// out ball scores for the other team.
		p.Queda(-10, p.LongeDe(0));
		Assert.Equal(2, p.Time(1).points);
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.InPlay, 20));
		GameClass.lastCharTouch = 2;	// o time 1 tocou por último
		p.Queda(-10, p.LongeDe(0));
		Assert.Equal(2, p.Time(0).points);
	}

	[Fact]
	public void OPontoEReplayadoEUmBotaoPulaOReplay()
	{
		Partida p = new Partida();
		p.PontoPara(0);
		Assert.True(p.Ate(() => p.Escreveu("show replay"), 10));
		// During the replay the ball moves while ball.ballMoving stays false, so the motion comes
		// from the replay and not from a live flight.
		Vector3 antes = p.Bola.ballTransform.position;
		p.Roda(0.5f);
		Assert.NotEqual(antes, p.Bola.ballTransform.position);
		Assert.False(p.Escreveu("hide replay"));
		Assert.False(p.Bola.ball.ballMoving);
		p.Aperta("a");
		// Any button ends the replay within 0.2 seconds, 12 frames.
		Assert.True(p.Ate(() => p.Escreveu("hide replay"), 0.2f));
	}

	[Fact]
	public void OMatchPointApareceQuandoUmTimeEstaAUmPontoDoSet()
	{
		Partida p = new Partida();
		p.PontoPara(0);
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.CallService, 15));
		// Sets are to 3 points: after 1-0 there is no match point, and at 2-0 both words must
		// show.
		Assert.False(p.Escreveu("show match"));
		p.PontoPara(0);
		Assert.True(p.Ate(() => p.Escreveu("show match") && p.Escreveu("show point"), 15));
	}

	[Fact]
	public void ACadaQuatroPontosEntramOsHexagonosEOLogoDoPatrocinador()
	{
		Partida p = new Partida();
		foreach (int vencedor in new[] { 0, 1, 0, 1 }) p.PontoPara(vencedor);
		// The fourth point in total brings the hexagons and the logo, and nPoints then holds each
		// team's 2 points.
		Assert.True(p.Ate(() => p.Escreveu("show hexagonos") && p.Escreveu("show logotipo"), 15));
		Assert.True(p.Hud.hexagonos);
		Assert.Equal(new[] { 2, 2 }, ((objectSwing)p.Hud.pointObj.GetComponent("objectSwing")).nPoints);
		Assert.True(p.Ate(() => !p.Hud.hexagonos && p.Escreveu("hide hexagonos"), 6));
		// Once the hexagons leave, the score sits at Screen.height times 1 - 0.75², 0.4375 of the
		// height, compared to 3 decimals.
		Assert.Equal(Screen.height - Mathf.Pow(0.75f, 2) * Screen.height, p.Hud.placarLeft.pixelOffset.y, 3);
	}

	[Fact]
	public void OSetPedeDoisPontosDeVantagem()
	{
		Partida p = new Partida();
		// At 3-2 the lead is only one, so play goes on; the sixth point makes 4-2 and ends in
		// Victory.
		foreach (int vencedor in new[] { 0, 1, 0, 1, 0 }) p.PontoPara(vencedor);
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.CallService, 15));
		p.PontoPara(0);
		Assert.Equal(GameClass.InGameStates.Victory, p.Estado);
	}

	[Fact]
	public void VencerMostraAVitoriaContaEComecaAProximaPartidaComUmaDuplaPermitida()
	{
		Partida p = new Partida();
		int[] antes = { GameClass.enemyPlayer1, GameClass.enemyPlayer2 };
		for (int i = 0; i < 3; i++) p.PontoPara(0);
		Assert.Equal(GameClass.InGameStates.Victory, p.Estado);
		Assert.True(p.Ate(() => p.Hud.posicoes[2].enabled && p.Hud.posicoes[3].enabled && GameClass.victoryCounter == 1, 20));
		Assert.True(p.Ate(() => Linhas(p, "show versus") == 2, 10));
		int[] agora = { GameClass.enemyPlayer1, GameClass.enemyPlayer2 };
		// Sorting makes the comparison ignore order, so the same pair in swapped places still
		// counts as unchanged.
		Assert.NotEqual(antes.OrderBy(x => x), agora.OrderBy(x => x));
		Assert.DoesNotContain(GameClass.selectedPlayer1, agora);
		Assert.DoesNotContain(GameClass.selectedPlayer2, agora);
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.CallService, 10));
		Assert.False(p.Escreveu("exception"));
	}

	[Fact]
	public void ADificuldadeSobeComAsVitoriasEOSecretoVenceLiberaOSecreto()
	{
		Partida p = new Partida();
		// From one win, the next win makes two: the difficulty rises to 2 and the secret player 6
		// is an opponent. The third win unlocks the secret and leaves the difficulty at 2.
		GameClass.victoryCounter = 1;
		for (int i = 0; i < 3; i++) p.PontoPara(0);
		Assert.True(p.Ate(() => GameClass.victoryCounter == 2 && p.Estado == GameClass.InGameStates.CallService, 40));
		Assert.Equal(2, GameClass.gameDifficulty);
		Assert.Contains(6, new[] { GameClass.enemyPlayer1, GameClass.enemyPlayer2 });
		Assert.False(GameClass.canPlayWithSecretPlayer);
		for (int i = 0; i < 3; i++) p.PontoPara(0);
		Assert.True(p.Ate(() => GameClass.victoryCounter == 3, 20));
		Assert.True(GameClass.canPlayWithSecretPlayer);
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.CallService, 20));
		Assert.Equal(2, GameClass.gameDifficulty);
	}

	[Fact]
	public void PerderMostraADerrotaComAsVitoriasEOsItensSemOCampoDoRanking()
	{
		Partida p = new Partida();
		// With two wins, the defeat screen shows 2 and only the first unlocked item, and the
		// ranking entry and its OK button stay off.
		GameClass.victoryCounter = 2;
		for (int i = 0; i < 3; i++) p.PontoPara(1);
		Assert.Equal(GameClass.InGameStates.Defeat, p.Estado);
		Assert.True(p.Ate(() => p.Escreveu("show derrota") && p.Escreveu("show itemDesbloqueado1"), 20));
		Assert.True(p.Escreveu("text vitoriasNaDerrota \"2\""));
		Assert.False(p.Escreveu("show itemDesbloqueado2"));
		Assert.False(p.Hud.entreRankingTexture.enabled);
		Assert.False(p.Hud.okTexture.enabled);
	}

	static Partida Derrota()
	{
		Partida p = new Partida();
		for (int i = 0; i < 3; i++) p.PontoPara(1);
		Assert.True(p.Ate(() => p.Escreveu("show derrota"), 20));
		return p;
	}

	[Fact]
	public void JogarDeNovoSempreAchaUmAdversario()
	{
		Partida p = Derrota();
		Assert.True(Engine.Click("jogarNovamente"));
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.CallService, 10));
		Assert.Equal(0, GameClass.victoryCounter);
		// cada partida tira uma dupla da tabela; a tabela tem seis
		Task outras = Task.Run(() =>
		{
			// Eight resets are more than the six pairs in the table, so picking an opponent must
			// not run out of pairs. The loop runs on a task with a 60 second limit, so a search
			// that never ends fails the test.
			for (int i = 0; i < 8; i++)
			{
				p.Jogo.resetGame();
				Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.VersusScreen, 5));
				Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.CallService, 5));
			}
		});
		Assert.True(outras.Wait(TimeSpan.FromSeconds(60)));
		// GetResult rethrows any assertion that failed inside the task.
		outras.GetAwaiter().GetResult();
	}

	[Fact]
	public void TrocarDeDuplaVoltaACena0EAPaginaComecaOutraPartida()
	{
		Partida p = Derrota();
		Assert.True(Engine.Click("trocarDupla"));
		// A tenth of a second lets the scene change go through; running false means the match loop
		// has stopped.
		p.Roda(0.1f);
		Assert.True(p.Escreveu(" load 0"));
		Assert.False(GameClass.running);
		// Back in scene 0, the page's start call works again: a second scene-1 load, and uniform 1
		// from the third field of the string.
		Inicio.Comanda("start 2:4:1:1:0:");
		Assert.True(p.Ate(() => GameObject.Find("GameManager") != null && p.Estado == GameClass.InGameStates.CallService, 10));
		Assert.Equal(2, Linhas(p, " load 1"));
		Assert.Equal(1, GameClass.playerUniform);
	}

	[Fact]
	public void SairVoltaACena0()
	{
		Partida p = new Partida();
		Assert.True(Engine.Click("fechar"));
		// The camera button is turned off at once on the click, before the scene change.
		Assert.False(p.Hud.cam1.enabled);
		p.Roda(0.1f);
		Assert.True(p.Escreveu(" load 0"));
		Assert.False(GameClass.running);
		Assert.NotNull(GameObject.Find("loading"));
	}

	[Fact]
	public void OsBotoesDeCameraAtivamACameraEscolhidaEDesligamAsOutras()
	{
		Partida p = new Partida();
		Assert.True(p.Ate(() => p.Hud.cam1.enabled, 1));
		Camera[] cameras = p.Jogo.gamePlayCameras;
		// The buttons choose between gameplay cameras 0 and 2, and camera 1 must be off after a
		// switch; outra is whichever of 0 and 2 is not active.
		int outra = GameClass.activeCamera == 0 ? 2 : 0;
		Assert.True(Engine.Click(outra == 0 ? "cam1" : "cam2"));
		p.Roda(0.05f);
		Assert.Equal(outra, GameClass.activeCamera);
		Assert.True(cameras[outra].enabled);
		Assert.Equal(5, cameras[outra].depth);
		Assert.False(cameras[1].enabled);
		Assert.False(cameras[2 - outra].enabled);
		// The reference player's yaw follows the chosen camera: 90 for camera 0, 270 for camera 2.
		Assert.Equal(outra == 0 ? 90 : 270, p.Jogo.referencePlayer.eulerAngles.y, 3);
		cameras[outra].transform.eulerAngles = new Vector3(0, 45, 0);	// a câmera ativa mantém a sua rotação
		p.Roda(0.05f);
		// After the camera is turned to 45, its RefRotation must hold the same angles within 0.01,
		// one frame-run later.
		Assert.InRange(Vector3.Distance(((RENROFENRefRotation)cameras[outra].GetComponent("RENROFENRefRotation")).referencialRotation, cameras[outra].transform.eulerAngles), 0, 0.01f);
		// The chosen button is drawn at alpha 0.5 and the other at 0.25.
		Assert.Equal(0.5f, (outra == 0 ? p.Hud.cam1 : p.Hud.cam2).color.a);
		Assert.Equal(0.25f, (outra == 0 ? p.Hud.cam2 : p.Hud.cam1).color.a);
	}

	[Fact]
	public void TelaCheiaInstrucoesERolloverRespondemAoMouse()
	{
		Partida p = new Partida();
		Assert.True(Engine.Click("telaCheia"));
		p.Roda(0.05f);
		Assert.True(Screen.fullScreen);
		// Full screen hides the border, and leaving it turns the border back on.
		Assert.True(p.Escreveu("hide borda"));
		Assert.True(Engine.Click("telaCheia"));
		p.Roda(0.05f);
		Assert.False(Screen.fullScreen);
		Assert.True(p.Hud.bordaTexture.enabled);

		Assert.True(Engine.Click("botaoInstrucoes"));
		p.Roda(0.5f);
		Assert.True(p.Hud.janelaInstrucoes.enabled);
		Assert.True(Engine.Click("janelaInstrucoes"));
		p.Roda(0.5f);
		Assert.False(p.Hud.janelaInstrucoes.enabled);

		rolloverButton r = (rolloverButton)p.Hud.maxTexture.GetComponent("rolloverButton");
		// Hovering swaps maxTexture to its rollover texture, and hovering nothing restores the
		// normal one.
		Assert.True(Engine.Hover("telaCheia"));
		Assert.Same(r.rolloverTexture, p.Hud.maxTexture.texture);
		Assert.True(Engine.Hover(null));
		Assert.Same(r.normalTexture, p.Hud.maxTexture.texture);

		// em tela cheia, o retrato do secreto (6) no lugar 2 do versus acaba onde acabaria um retrato espelhado
		Assert.True(Engine.Click("telaCheia"));
		p.Hud.EntraVersus(0, 6, 1, 2, false);
		// Versus positions scale with the current width over 906, so at a width of 1812 the scale
		// is 2. The secret's portrait must end at (xPos[6].y + 31) times that scale.
		float escala = Screen.currentResolution.width / 906f, direita = (Partida.Campo<Vector2[]>(p.Hud, "xPos")[6].y + 31) * escala;
		Assert.True(p.Ate(() => Mathf.Abs(p.Hud.posicoes[2].pixelInset.x + p.Hud.posicoes[2].pixelInset.width - direita) < 0.5f, 3));
	}

	[Fact]
	public void ATabelaDoTorneioNuncaOfereceADuplaDuasVezesNemUmPersonagemDoHumano()
	{
		Partida p = new Partida();
		// With the secret locked and the human's characters 1 and 3, CanDoMatch refuses a pair
		// with the same character twice, with 1 or 3, or with 6. RemoveMatch takes out 4 with 0 in
		// either order and leaves 0 with 5. With the secret unlocked, 6 can play.
		byte[][] tabela = (byte[][])Partida.Chama(p.Jogo, "InitializeDeathMatch", false, 1, 3);
		Func<int, int, bool> livre = (a, b) => (bool)Partida.Chama(p.Jogo, "CanDoMatch", a, b, tabela);
		Assert.True(livre(0, 2));
		Assert.True(livre(5, 4));
		Assert.False(livre(2, 2));
		Assert.False(livre(1, 4));
		Assert.False(livre(4, 3));
		Assert.False(livre(0, 6));
		Partida.Chama(p.Jogo, "RemoveMatch", 4, 0, tabela);
		Assert.False(livre(0, 4));
		Assert.True(livre(0, 5));
		tabela = (byte[][])Partida.Chama(p.Jogo, "InitializeDeathMatch", true, 1, 3);
		Assert.True(livre(6, 2));
		Assert.False(livre(6, 1));
	}
}
