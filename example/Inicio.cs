// The start: does the host's part, as the hosting web page and the player would. It loads scene 0,
// calls loading.StartGame with the options of its command line, then runs frames from the commands
// on its standard input (see the README).
using System;
using System.Globalization;
using UnityEngine;

public static class Inicio
{
	public const string OpcoesPadrao = "0:1:0:0:1:";

	public static int Main(string[] args)
	{
		Comeca(args.Length > 0 ? args[0] : OpcoesPadrao);
		string linha;
		while ((linha = Console.ReadLine()) != null)
		{
			Comanda(linha);
		}
		return 0;
	}

	// registra as cenas, carrega a cena 0 e chama StartGame como a página faria
	public static void Comeca(string opcoes)
	{
		Cenas.Registra();
		Application.LoadLevel(0);
		Engine.Step();
		Pagina(opcoes);
	}

	static void Pagina(string opcoes)
	{
		GameObject carregando = GameObject.Find("loading");
		if (carregando == null)
		{
			Console.Error.WriteLine("start: scene 0 is not loaded");
			return;
		}
		((loading)carregando.GetComponent("loading")).StartGame(opcoes);
	}

	// uma linha da entrada: "<segundos> [teclas]", "click <objeto>", "hover <objeto>", "look", "start <opções>"
	public static void Comanda(string linha)
	{
		int comentario = linha.IndexOf('#');
		if (comentario >= 0) linha = linha.Substring(0, comentario);
		string[] partes = linha.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (partes.Length == 0) return;
		float segundos;
		switch (partes[0])
		{
			case "click":
				if (partes.Length < 2 || !Engine.Click(partes[1])) Console.Error.WriteLine("click: nothing to click named " + (partes.Length > 1 ? partes[1] : ""));
				break;
			case "hover":
				if (!Engine.Hover(partes.Length > 1 ? partes[1] : null)) Console.Error.WriteLine("hover: nothing to point at named " + partes[1]);
				break;
			case "look":
				Olha();
				break;
			case "start":
				Pagina(partes.Length > 1 ? partes[1] : OpcoesPadrao);
				break;
			default:
				if (!float.TryParse(partes[0], NumberStyles.Float, CultureInfo.InvariantCulture, out segundos))
				{
					Console.Error.WriteLine("unknown command: " + linha.Trim());
					return;
				}
				string[] teclas = new string[partes.Length - 1];
				Array.Copy(partes, 1, teclas, 0, teclas.Length);
				Engine.SetKeys(teclas);
				Engine.Run(segundos);
				Engine.SetKeys();
				break;
		}
	}

	// onde estão a bola, a marca de queda e os jogadores
	static void Olha()
	{
		foreach (GameObject go in Engine.SceneObjects)
		{
			RENROFENController jogador = (RENROFENController)go.GetComponent("RENROFENController");
			if (go.name == "bola" || go.name == "ballTarget" || jogador != null)
			{
				Vector3 p = go.transform.position;
				string quem = jogador == null ? go.name : go.name + (jogador.isIA ? " cpu" : " human") + (jogador.rightSide ? " right" : " left");
				Engine.Log(string.Format(CultureInfo.InvariantCulture, "look {0} {1:0.00} {2:0.00} {3:0.00}", quem, p.x, p.y, p.z));
			}
		}
	}
}
