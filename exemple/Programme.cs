// The start: does the engine's part on the Unity engine stand-in of stubs/. It registers the scenes,
// which are built in code (Scenes), opens main_menu and reads the player's commands, one a line,
// until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Programme
{
	const string aide = "commandes : wait S | axis Horizontal|Vertical V | press Pause|Jump|P | click NOM | touch NOM | leave NOM | show";

	public static void Main()
	{
		Scenes.Enregistrer();
		Console.WriteLine(aide);
		Moteur.Demarrer("main_menu");
		string ligne;
		while (!Moteur.aQuitte && (ligne = Console.ReadLine()) != null)
		{
			var mots = ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (mots.Length > 0) Executer(mots);
		}
	}

	static void Executer(string[] mots)
	{
		var nom = mots.Length > 1 ? mots[1] : null;
		var objet = Moteur.Objets.FirstOrDefault(o => o.name == nom);
		var joueur = Moteur.Objets.FirstOrDefault(o => o.tag == "Player");
		float nombre;
		switch (mots[0])
		{
			case "wait" when mots.Length == 2 && Lire(mots[1], out nombre):
				Moteur.Attendre(nombre);
				break;
			case "axis" when mots.Length == 3 && (nom == "Horizontal" || nom == "Vertical") && Lire(mots[2], out nombre):
				Moteur.Axe(nom, nombre);
				break;
			case "press" when nom == "Pause" || nom == "Jump" || nom == "P":
				Moteur.Appuyer(nom);
				break;
			case "show":
				Console.Write(Moteur.Ecran());
				break;
			case "click" or "touch" or "leave" when nom != null && objet == null:
				Console.WriteLine("objet introuvable : " + nom);
				break;
			case "touch" or "leave" when joueur == null:
				Console.WriteLine("pas de joueur dans cette scène");
				break;
			case "click" when objet != null:
				Moteur.Cliquer(objet);
				break;
			case "touch" when objet != null:
				Moteur.Toucher(joueur, objet);
				break;
			case "leave" when objet != null:
				Moteur.Separer(joueur, objet);
				break;
			default:
				Console.WriteLine(aide);
				break;
		}
	}

	static bool Lire(string texte, out float nombre) => float.TryParse(texte, NumberStyles.Float, CultureInfo.InvariantCulture, out nombre);
}
