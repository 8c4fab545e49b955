/*
 * Checks the start of a match. A Partida boots the game through Inicio and steps frames until a
 * condition holds, and the assertions read the log lines in Partida.Saida and the static GameClass
 * fields. Pagina resets that static state, then loads scene 0 directly so that loading.StartGame
 * can be called with chosen option strings.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The start: the hosting page's StartGame, scene loads and the versus screen.
public class InicioTests
{
	[Fact]
	public void OInicioCarregaAPartidaMostraOVersusEChegaAoSaque()
	{
		Partida p = new Partida();
		// Ate steps up to 60 frames per second, so the versus screen has to close within 2 seconds
		// of play.
		Assert.True(p.Ate(() => p.Escreveu("hide versus"), 2));
		string[] linhas = p.Saida.ToString().Split('\n');
		Assert.Contains("0.00 load 0", linhas);
		Assert.Equal(4, linhas.Count(l => l.Contains(" text nomeJogador")));
		// Order is checked by index in the log: the score and both camera buttons must appear
		// after the versus screen.
		int versus = System.Array.FindIndex(linhas, l => l.EndsWith("show versus"));
		Assert.True(versus > 0);
		Assert.True(System.Array.FindIndex(linhas, l => l.EndsWith("show placar")) > versus);
		Assert.True(System.Array.FindIndex(linhas, l => l.EndsWith("show cam1")) > versus);
		Assert.True(System.Array.FindIndex(linhas, l => l.EndsWith("show cam2")) > versus);
		Assert.False(p.Escreveu("exception"));
	}

	[Fact]
	public void StartGameAplicaUniformeBolaEQualidadeUmaVezSo()
	{
		Partida p = new Partida("3:5:2:3:2:x", false);
		// The match has already started, so a second start must add no second scene-1 load, as the
		// last assertion checks.
		Inicio.Comanda("start 0:1:0:0:0:");	// uma segunda chamada da página não faz nada
		Assert.True(p.Ate(() => GameObject.Find("GameManager") != null && p.Estado == GameClass.InGameStates.CallService, 10));
		Assert.Equal(2, GameClass.playerUniform);
		Assert.Equal(3, GameClass.selectedBall);
		Assert.Equal(QualityLevel.Fantastic, QualitySettings.currentLevel);
		Assert.Same(p.Bola.ballTextures[3], p.Bola.ballObject.renderer.material.mainTexture);
		Assert.Equal(1, p.Saida.ToString().Split('\n').Count(l => l.EndsWith(" load 1")));
	}

	static loading Pagina(bool secretoLiberado)
	{
		Partida.Limpa();
		GameClass.canPlayWithSecretPlayer = secretoLiberado;
		Cenas.Registra();
		Application.LoadLevel(0);
		Engine.Step();
		return (loading)GameObject.Find("loading").GetComponent("loading");
	}

	[Fact]
	public void StartGameGuardaDoisJogadoresDiferentesSemOSecretoBloqueado()
	{
		loading pagina = Pagina(false);
		// StartGame runs on a task with a 5 second limit, so a choice that never settles fails
		// instead of hanging; two equal picks must end as two different players in 0 to 5.
		Assert.True(System.Threading.Tasks.Task.Run(() => pagina.StartGame("6:6:0:0:1:")).Wait(5000));
		Assert.NotEqual(GameClass.selectedPlayer1, GameClass.selectedPlayer2);
		Assert.InRange(GameClass.selectedPlayer1, 0, 5);
		Assert.InRange(GameClass.selectedPlayer2, 0, 5);
	}

	[Fact]
	public void StartGameAceitaOSecretoDesbloqueado()
	{
		Pagina(true).StartGame("6:2:0:0:1:");
		Assert.Equal(6, GameClass.selectedPlayer1);
		Assert.Equal(2, GameClass.selectedPlayer2);
	}
}
