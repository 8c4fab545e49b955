/*
 * Checks the ball's flights, the serve and the rally. ChangeMovement sends the ball toward a
 * landing point at a given height, the players serve and touch by key presses or on their own, and
 * the game manager counts touches and awards points. Some tests play frames and wait on GameClass;
 * others set ball and player fields directly and call private manager methods by name to check one
 * rule alone. In lastCharTouch, -1 means just served, 0 and 1 are team 0's players and 2 and 3 are
 * team 1's.
 */
using UnityEngine;
using Xunit;

// The ball's flights, the serve and the rally, through the match scene of the start.
public class SaqueERallyTests
{
	/// <summary>
	/// Reads the controller's private communicator, which the manager's touch methods take as their
	/// argument.
	/// </summary>
	static PlayerCommunication Comunicador(RENROFENController c) => Partida.Campo<PlayerCommunication>(c, "communicator");

	[Fact]
	public void UmVooDeChangeMovementCaiNoPontoDeQuedaDepoisDeSubirAteAAlturaPedida()
	{
		Partida p = new Partida();
		GameClass.sacando = true;	// a bola já saiu da mão do sacador
		// The ball should land within 0.3 of x 5, z 2, after a peak between 5.8 and 6.01 for the
		// requested height 6.
		p.Bola.ChangeMovement(new Vector3(5, 6, 2), false, false);
		float maior = 0;
		// The lambda keeps the highest y seen each frame until pointScored marks the landing.
		Assert.True(p.Ate(() => { maior = Mathf.Max(maior, p.Bola.ballTransform.position.y); return p.Bola.ball.pointScored; }, 10));
		Vector3 queda = p.Bola.ballTransform.position;
		Assert.InRange(queda.x, 4.7f, 5.3f);
		Assert.InRange(queda.z, 1.7f, 2.3f);
		Assert.InRange(maior, 5.8f, 6.01f);
	}

	[Fact]
	public void ChangeMovementSoAnunciaOVooQuandoPedido()
	{
		Partida p = new Partida();
		// With the last argument false, the ball flies but the state stays CallService and
		// ballFinalPoint stays zero.
		p.Bola.ChangeMovement(new Vector3(4, 5, 1), false, false);
		p.Roda(0.1f);
		Assert.Equal(GameClass.InGameStates.CallService, p.Estado);
		Assert.Equal(Vector3.zero, GameClass.ballFinalPoint);

		// With true, the state turns InPlay at once and the landing point is published with y 0.
		p.Bola.ChangeMovement(new Vector3(4, 5, 1), false, true);
		Assert.Equal(GameClass.InGameStates.InPlay, p.Estado);
		Assert.Equal(new Vector3(4, 0, 1), GameClass.ballFinalPoint);
	}

	[Fact]
	public void UmVooBaixoBateNaRedeEVoltaEUmRasantePassaPorBaixoEDaOPontoAQuemRecebia()
	{
		Partida p = new Partida();
		GameClass.inGameState = GameClass.InGameStates.InPlay;
		// From height 0.5 at x -6, a flight to (4, 2, 0) is too low to clear the net, so it comes
		// back and lands on the hitter's side, x below -0.5.
		p.Bola.ballTransform.position = new Vector3(-6, 0.5f, 0);
		p.Bola.ChangeMovement(new Vector3(4, 2, 0), false, false);
		Assert.True(p.Bola.ball.willHitNet);
		Assert.True(p.Ate(() => p.Bola.ball.pointScored, 10));
		Assert.True(p.Bola.ballTransform.position.x < -0.5f);

		p = new Partida();
		GameClass.inGameState = GameClass.InGameStates.InPlay;
		// From height 0.3 toward 1.2 the ball passes under the net, and the point goes to team 1
		// while team 0 gets none.
		p.Bola.ballTransform.position = new Vector3(-6, 0.3f, 0);
		p.Bola.ChangeMovement(new Vector3(4, 1.2f, 0), false, false);
		Assert.True(p.Bola.ball.willPassUnderNet);
		Assert.True(p.Ate(() => p.Time(1).points == 1, 5));
		Assert.Equal(0, p.Time(0).points);
	}

	[Fact]
	public void OHumanoSacaComOBotaoA()
	{
		Partida p = new Partida();
		Assert.Equal(-11, p.Humano.transform.position.x, 3);	// 2 m atrás da linha de fundo
		p.Aperta("a");
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.InPlay, 2));
		// A serve sets the last toucher to -1 and aims at x above 0.5, team 1's half.
		Assert.Equal(-1, GameClass.lastCharTouch);
		Assert.True(GameClass.ballFinalPoint.x > 0.5f);
	}

	[Fact]
	public void OSaqueViagemLancaComSEBateComOutroToqueQuandoABolaEstaAoAlcance()
	{
		Partida p = new Partida();
		// S starts a jump serve: sacando turns true but riseBall stays false. A press 0.1 s later
		// does nothing while the ball is out of reach, and one about 0.65 s after the start hits
		// it.
		p.Aperta("s");
		Assert.True(GameClass.sacando);
		Assert.False(GameClass.riseBall);
		p.Roda(0.1f);
		p.Aperta("s");	// a bola ainda não está ao alcance: nada muda
		Assert.Equal(GameClass.InGameStates.CallService, p.Estado);
		Assert.False(GameClass.riseBall);
		Assert.True(p.Humano.jumping);
		p.Roda(0.55f);
		p.Aperta("s");
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.InPlay, 1));
		Assert.True(GameClass.ballFinalPoint.x > 0.5f);
	}

	[Fact]
	public void UmaBolaQueCaiNoSaqueESacadaDeNovo()
	{
		Partida p = new Partida();
		p.Aperta("s");
		// Without a second press the tossed ball falls: the state goes to Stoped, then back to
		// CallService with no point for anyone.
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.Stoped, 5));
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.CallService && p.Humano.ballUp, 5));
		Assert.Equal(0, p.Time(0).points + p.Time(1).points);
		p.Aperta("a");
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.InPlay, 2));
		p.Roda(1);
		p.Humano.timeToAnimate = true;	// nenhum saque antigo ficou esperando por este sinal
		p.Roda(0.05f);
		Assert.True(p.Humano.timeToAnimate);
	}

	[Fact]
	public void OComputadorSacaSozinho()
	{
		Partida p = new Partida();
		p.PontoPara(1);
		TeamClass time1 = p.Time(1);
		time1.manager[time1.charServing].timeToAnimate = true;	// sobra de um toque do rally
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.CallService, 15));
		Assert.Equal(1, GameClass.teamServing);
		// The computer must serve within 3 seconds without any input, toward team 0's half, x
		// below -0.5.
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.InPlay, 3));
		Assert.Equal(-1, GameClass.lastCharTouch);
		Assert.True(GameClass.ballFinalPoint.x < -0.5f);
	}

	[Fact]
	public void OsComputadoresRecebemEDevolvemABolaPorCimaDaRede()
	{
		Partida p = new Partida();
		p.Aperta("a");
		Assert.True(p.Ate(() => p.Time(1).touchs == 1, 6));
		// o parceiro vai para a posição 1 do novo voo, a zona que o toque dele usa
		Assert.True(p.Ate(() => GameClass.zona == 1, 2));
		Assert.True(p.Ate(() => p.Time(1).touchs >= 2, 6));
		// Team 1 must send the ball back to x below -0.5 with one of its players, 2 or 3, as the
		// last toucher, and team 0 never touches it.
		Assert.True(p.Ate(() => GameClass.lastCharTouch >= 2 && p.Bola.ballTransform.position.x < -0.5f, 6));
		Assert.Equal(0, p.Time(0).touchs);
	}

	[Fact]
	public void GoTeamMandaODoTimeAoPontoDoVooMaisPertoDele()
	{
		Partida p = new Partida();
		TeamClass time = p.Time(1);
		// Every flight position is moved far away except index 1, which is set at the players'
		// midpoint, so GoTeam must pick zone 1.
		time.quadrantes[0] = 1;
		time.quadrantes[1] = 2;
		Vector3[] pontos = p.Bola.ball.positions;
		for (int i = 0; i < pontos.Length; i++) pontos[i] = new Vector3(100, 0, 100);
		pontos[1] = (time.tTransform[0].position + time.tTransform[1].position) * 0.5f;
		Partida.Chama(p.Jogo, "GoTeam", 1);
		Assert.Equal(1, GameClass.zona);
	}

	[Fact]
	public void OComputadorSemAlvoFicaOndeEstaEUmJogadorNoCaminhoOParaAntesDele()
	{
		Partida p = new Partida();
		RENROFENController ia = p.Time(1).manager[0];
		Vector3 onde = ia.transform.position;
		// A zero target counts as none, and checkPosition sets the target to the player's own
		// position.
		ia.target = Vector3.zero;
		Partida.Chama(ia, "checkPosition");
		Assert.Equal(onde, ia.target);

		GameObject outro = new GameObject("outro");
		outro.tag = "Player";
		outro.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		// A Player-tagged 1 by 2 by 1 box stands 2 m ahead on z, in the way of a target 4 m ahead.
		// The target is pulled back to 1.5 m ahead, short of the box, and x does not change.
		outro.transform.position = onde + new Vector3(0, 1, -2);
		ia.target = onde + new Vector3(0, 0, -4);
		Partida.Chama(ia, "checkPosition");
		Assert.Equal(onde.x, ia.target.x, 3);
		Assert.Equal(onde.z - 1.5f, ia.target.z, 3);
	}

	[Fact]
	public void OHumanoTocaNaBolaNumRally()
	{
		Partida p = new Partida();
		p.Aperta("a");
		bool tocou = false;
		// Up to 40 one-second runs of Defende, until the human is the last toucher.
		for (int i = 0; i < 40 && !tocou; i++)
		{
			p.Defende("s", 1);
			tocou = GameClass.lastCharTouch == 0;
		}
		Assert.True(tocou);
		Assert.True(p.Time(0).touchs >= 1);
	}

	[Fact]
	public void OBotaoDoHumanoEscolheToqueOuMancheteEOGatilhoDaquelaAcaoTocaNaBola()
	{
		Partida p = new Partida();
		p.Aperta("a");
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.InPlay, 2));
		// StopBall stops the ball so it can be placed by hand. With the partner's touch already
		// counted, the human's press must make the team's second touch.
		p.Bola.StopBall();
		GameClass.lastCharTouch = 1;	// o parceiro já tocou
		p.Time(0).touchs = 1;
		Vector3 humano = p.Humano.transform.position;
		p.Bola.ballTransform.position = humano + new Vector3(0, 2.8f, 0.3f);	// alta: toque
		p.Aperta("s");
		Assert.Equal(0, GameClass.lastCharTouch);
		Assert.Equal(2, p.Time(0).touchs);

		// One second lets the first action finish before the low ball is tried.
		p.Roda(1);
		p.Bola.StopBall();
		GameClass.lastCharTouch = 1;
		p.Time(0).touchs = 1;
		humano = p.Humano.transform.position;
		p.Bola.ballTransform.position = humano + new Vector3(0, 1, 0.4f);	// baixa: manchete
		p.Aperta("s");
		Assert.Equal(0, GameClass.lastCharTouch);
		Assert.Equal(2, p.Time(0).touchs);
	}

	[Fact]
	public void UmToqueApertadoQueNaoVeioNaoPrendeOHumanoNoSaqueSeguinte()
	{
		Partida p = new Partida();
		p.Aperta("a");
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.InPlay, 2));
		p.Roda(1);
		p.Aperta("a");	// a bola vai para o outro lado: o toque fica esperando um gatilho que não vem
		Assert.Equal(0, Partida.Campo<int>(p.Humano, "waitedTrigger"));
		p.PontoPara(0);
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.CallService && p.Humano.ballUp, 20));
		p.Aperta("a");
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.InPlay, 2));
		// Once the serve, the toss and the jump-height change are over, half a second of right
		// must move the human more than 0.5, so the touch that never came does not lock him.
		Assert.True(p.Ate(() => !p.Humano.serving && !p.Humano.ballUp && !Partida.Campo<bool>(p.Humano, "changeJumpHeigth"), 3));
		Vector3 antes = p.Humano.transform.position;
		Inicio.Comanda("0.5 right");
		Assert.True(Vector3.Distance(antes, p.Humano.transform.position) > 0.5f);
	}

	[Fact]
	public void UmGatilhoQueNenhumaAcaoArmouOuUmSegundoToqueSeguidoDoMesmoJogadorNaoMudamNada()
	{
		Partida p = new Partida();
		p.Humano.PlayerTriggered(0);	// a bola no gatilho do toque sem o jogador ter apertado
		p.Aperta("a");
		Assert.True(p.Ate(() => p.Time(1).touchs == 1, 6));
		// Team 1's players are 2 and 3 in lastCharTouch, so subtracting 2 gives the index into
		// manager.
		RENROFENController tocou = p.Time(1).manager[GameClass.lastCharTouch - 2];
		Vector3 voo = p.Bola.ball.finalPoint;
		PlayerCommunication c = Comunicador(tocou);
		// A trigger and then an action from the player who has just touched must change nothing:
		// touches stay at 1 and the landing point stays the same.
		c.animation = 0;
		p.Jogo.PlayerTouchsTriggered(c);
		c.action = 1;
		p.Jogo.Char(c);
		p.Roda(0.05f);
		Assert.Equal(1, p.Time(1).touchs);
		Assert.Equal(voo, p.Bola.ball.finalPoint);
	}

	[Fact]
	public void CheckTeamToActDaOLadoDaQuedaAoTimeDaquelaMetadeOuAoQueBateuSeVaiBaterNaRede()
	{
		Partida p = new Partida();
		// With the default sides, x 3 goes to team 1 and both -3 and 0 go to team 0. A flight that
		// will hit the net goes to team 0, and swapping rightSide gives x 3 to team 0.
		Assert.Equal(1, Partida.Chama(p.Jogo, "CheckTeamToAct", 3f));
		Assert.Equal(0, Partida.Chama(p.Jogo, "CheckTeamToAct", -3f));
		Assert.Equal(0, Partida.Chama(p.Jogo, "CheckTeamToAct", 0f));
		p.Bola.ball.willHitNet = true;
		Assert.Equal(0, Partida.Chama(p.Jogo, "CheckTeamToAct", 3f));
		p.Bola.ball.willHitNet = false;
		p.Time(0).rightSide = true;
		p.Time(1).rightSide = false;
		Assert.Equal(0, Partida.Chama(p.Jogo, "CheckTeamToAct", 3f));
	}

	[Fact]
	public void CanTouchBallSoDeixaTocarUmaBolaJaEmDescidaQueNaoSejaOProprioSaqueIntocado()
	{
		Partida p = new Partida();
		GameClass.inGameState = GameClass.InGameStates.InPlay;
		GameClass.teamServing = 0;
		GameClass.lastCharTouch = -1;
		Vector3 jogador = p.Time(1).tTransform[0].position;
		// The ball is 1.2 m above team 1's first player and 0.3 m to the side, and it lands at his
		// feet. With currentAngle 2 the touch is allowed (1); with angle 1 it is refused (-1).
		p.Bola.ballTransform.position = jogador + new Vector3(0.3f, 1.2f, 0);
		p.Bola.ball.finalPoint = new Vector3(jogador.x, 0, jogador.z);
		p.Bola.ball.currentAngle = 2;
		Assert.Equal(1, Partida.Chama(p.Jogo, "CanTouchBall", 0, 1, 1));
		p.Bola.ball.currentAngle = 1;
		Assert.Equal(-1, Partida.Chama(p.Jogo, "CanTouchBall", 0, 1, 1));

		// o time que sacou não toca no próprio saque antes do outro
		p.Bola.ball.currentAngle = 2;
		// Next to team 0's second player, the serving team cannot touch its own serve while
		// lastCharTouch is -1. It can once a team 1 player, 3, has touched.
		jogador = p.Time(0).tTransform[1].position;
		p.Bola.ballTransform.position = jogador + new Vector3(0.3f, 1.2f, 0);
		p.Bola.ball.finalPoint = new Vector3(jogador.x, 0, jogador.z);
		Assert.Equal(-1, Partida.Chama(p.Jogo, "CanTouchBall", 1, 0, 1));
		GameClass.lastCharTouch = 3;
		Assert.Equal(1, Partida.Chama(p.Jogo, "CanTouchBall", 1, 0, 1));
	}

	[Fact]
	public void OQuartoToqueDaOPontoAoOutroTimeEOBloqueioNaoConta()
	{
		Partida p = new Partida();
		p.Aperta("a");
		Assert.True(p.Ate(() => p.Estado == GameClass.InGameStates.InPlay, 2));
		PlayerCommunication a = Comunicador(p.Time(1).manager[0]), b = Comunicador(p.Time(1).manager[1]);
		// Kind 5 leaves team 1's count at 0. Three touches of kind 1 bring it to 3, and the fourth
		// gives team 0 the point.
		p.Jogo.PlayerSpecialTouch(a, 5);
		Assert.Equal(0, p.Time(1).touchs);
		p.Jogo.PlayerSpecialTouch(b, 1);
		p.Jogo.PlayerSpecialTouch(a, 1);
		p.Jogo.PlayerSpecialTouch(b, 1);
		Assert.Equal(3, p.Time(1).touchs);
		Assert.Equal(0, p.Time(0).points);
		p.Jogo.PlayerSpecialTouch(a, 1);
		Assert.Equal(1, p.Time(0).points);
	}
}
