// Runs the example's scenes through the stand-in's host, one test at a time, and reads what they print.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Jeu : IDisposable
{
	readonly StringWriter sortie = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Jeu()
	{
		Console.SetOut(sortie);
		Scenes.Enregistrer();
	}

	protected string Sortie => sortie.ToString();

	// How many times the scene was loaded: more than once means that it started again.
	protected int Chargements(string scene) => Regex.Matches(Sortie, "scène : " + scene).Count;
	protected static GameObject Objet(string nom) => Moteur.Objets.First(o => o.name == nom);
	protected static Vector3 Position(string nom) => Objet(nom).transform.position;
	protected static void Cliquer(string nom) => Moteur.Cliquer(Objet(nom));
	protected static void Toucher(string nom) => Moteur.Toucher(Objet("wiro"), Objet(nom));
	protected static void Separer(string nom) => Moteur.Separer(Objet("wiro"), Objet(nom));

	// What the screen shows of an object, or null when it isn't shown.
	protected static string Ligne(string nom) => Moteur.Ecran().Split('\n').FirstOrDefault(l => l.StartsWith(nom + " ("));

	// A level as the game reaches it, with the game_data that the main menu keeps.
	protected static void DepuisLeMenu(string niveau)
	{
		Moteur.Demarrer("main_menu");
		UnityEngine.SceneManagement.SceneManager.LoadScene(niveau);
		Moteur.Attendre(0.02f);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.DoesNotContain("erreur :", Sortie);
	}
}
