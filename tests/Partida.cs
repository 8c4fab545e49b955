using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The match as the start (example/) runs it, in the engine stand-in with seed 0: the scene builders,
// loading.StartGame and the frame loop; the output lines are kept in Saida.
public class Partida
{
	public readonly StringWriter Saida = new StringWriter();

	public Partida(string opcoes = Inicio.OpcoesPadrao, bool esperaSaque = true)
	{
		Limpa();
		Engine.Out = Saida;
		Inicio.Comeca(opcoes);
		if (esperaSaque) Assert.True(Ate(() => GameObject.Find("GameManager") != null && Estado == GameClass.InGameStates.CallService && Humano.ballUp, 10));
	}

	// um processo novo: nenhum objeto, e o estado estático do jogo no valor inicial
	public static void Limpa()
	{
		Engine.Reset();
		foreach (FieldInfo f in typeof(GameClass).GetFields(BindingFlags.Static | BindingFlags.Public))
			f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
	}

	public RENROFENGameManager Jogo => (RENROFENGameManager)GameObject.Find("GameManager").GetComponent("RENROFENGameManager");
	public TeamClass Time(int i) => Campo<TeamClass[]>(Jogo, "team")[i];
	public RENROFENBallManager Bola => Campo<RENROFENBallManager>(Jogo, "ballManager");
	public HUD_Manager Hud => (HUD_Manager)Jogo.HUDMasterObj.GetComponent("HUD_Manager");
	public GameClass.InGameStates Estado => GameClass.inGameState;
	public RENROFENController Humano => Time(0).manager[0];

	public static T Campo<T>(object o, string nome)
	{
		for (Type t = o.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			if (f != null) return (T)f.GetValue(o);
		}
		throw new MissingFieldException(nome);
	}

	public static object Chama(object o, string metodo, params object[] args)
	{
		foreach (MethodInfo m in o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
			if (m.Name == metodo && m.GetParameters().Length == args.Length) return m.Invoke(o, args);
		throw new MissingMethodException(metodo);
	}

	// roda quadros até a condição valer (true) ou o tempo acabar (false)
	public bool Ate(Func<bool> condicao, float segundos)
	{
		for (int i = 0; i < segundos * 60; i++)
		{
			if (condicao()) return true;
			Engine.Step();
		}
		return condicao();
	}

	public void Roda(float segundos) => Engine.Run(segundos);

	// aperta e solta uma tecla, como uma linha "0.05 <tecla>" da entrada do início
	public void Aperta(string tecla) => Inicio.Comanda("0.05 " + tecla);

	public bool Escreveu(string linha) => Saida.ToString().Contains(linha);

	// espera o jogo (o humano saca com "a" quando o saque é dele) e move a bola como um voo que cai em
	// (x, z); devolve quando o jogo sai do estado InPlay
	public void Queda(float x, float z)
	{
		Assert.True(Ate(() => Estado == GameClass.InGameStates.CallService || Estado == GameClass.InGameStates.InPlay, 30));
		TeamClass sacando = Time(GameClass.teamServing);
		if (Estado == GameClass.InGameStates.CallService && !sacando.isIA[sacando.charServing])
		{
			Assert.True(Ate(() => Humano.ballUp, 5));
			Aperta("a");
		}
		Assert.True(Ate(() => Estado == GameClass.InGameStates.InPlay, 10));
		Bola.ChangeMovement(new Vector3(x, 7, z), false, false);
		Assert.True(Ate(() => Estado != GameClass.InGameStates.InPlay, 10));
	}

	// um z do lado da quadra longe dos dois jogadores do time
	public float LongeDe(int time) => Time(time).tTransform[0].position.z + Time(time).tTransform[1].position.z > 0 ? -4.3f : 4.3f;

	// ponto para o vencedor: a bola cai no canto da quadra do outro time, longe dos jogadores dele
	public void PontoPara(int vencedor)
	{
		Assert.True(Ate(() => Estado == GameClass.InGameStates.CallService || Estado == GameClass.InGameStates.InPlay, 30));
		Queda(Time(1 - vencedor).rightSide ? 8.6f : -8.6f, LongeDe(1 - vencedor));
	}

	// leva o humano, pelas setas, para onde a bola vai cair no lado dele e aperta o botão quando ela chega
	public void Defende(string botao, float segundos)
	{
		int espera = 0;
		for (int i = 0; i < segundos * 60; i++)
		{
			List<string> teclas = new List<string>();
			Vector3 h = Humano.transform.position, b = Bola.ballTransform.position, queda = Bola.ball.finalPoint;
			if (Estado == GameClass.InGameStates.InPlay && Bola.ball.ballMoving && queda.x < 0)
			{
				bool camera0 = GameClass.activeCamera == 0;
				if (Mathf.Abs(queda.x - h.x) > 0.3f) teclas.Add((queda.x > h.x) == camera0 ? "right" : "left");
				if (Mathf.Abs(queda.z - h.z) > 0.3f) teclas.Add((queda.z > h.z) == camera0 ? "up" : "down");
				float d = Mathf.Sqrt((b.x - h.x) * (b.x - h.x) + (b.z - h.z) * (b.z - h.z));
				if (espera <= 0 && d < 2.5f && b.y < 3.5f && Bola.ball.currentAngle > 1.6f)
				{
					teclas.Clear();
					teclas.Add(botao);
					espera = 30;
				}
			}
			espera--;
			Engine.SetKeys(teclas.ToArray());
			Engine.Step();
		}
		Engine.SetKeys();
	}
}
