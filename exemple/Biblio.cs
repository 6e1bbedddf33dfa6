// The scene biblio: the library where books fill the gauge until the children can be talked to,
// built in code (see Scenes.cs).
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static void Biblio()
	{
		// Root of the HUD: the gauge image is parented to it, and the script receives it as
		// InterfaceJeu.
		var hud = Objet("interface");
		// With gravity scale 0, Physique removes 9.81 × 0 per step, so Wiro never drops. His box
		// collider is a trigger, so every contact reported with him goes out as OnTrigger
		// messages.
		var wiro = Wiro(0, true);
		var jeu = wiro.AddComponent<biblio_gameplay>();
		// The four bubbles are children of Wiro, built inactive through Cache, so Eveiller skips
		// them when the scene loads.
		jeu.bulleDialogue = Cache(Objet("bulle", wiro));
		jeu.bulleDialogueG = Cache(Objet("bulle_g", wiro));
		jeu.bulleDialogueBG = Cache(Objet("bulle_bg", wiro));
		jeu.bulleDialogueBD = Cache(Objet("bulle_bd", wiro));
		// Range(0, 6) yields 0 through 5, so the sprites are jauge0 to jauge5.
		jeu.imagesJauge = Enumerable.Range(0, 6).Select(i => new Sprite("jauge" + i)).ToArray();
		jeu.jauge = Image("jauge", hud, Color.white);
		jeu.InterfaceJeu = hud;
		jeu.MenuPause = Pause();
		jeu.sonCollecte = Enumerable.Range(1, 6).Select(i => new AudioClip("son_collecte" + i, 0.5f)).ToArray();
		jeu.sonLivre = new AudioClip("son_livre", 0.5f);
		jeu.dialogue = new AudioClip("dialogue_wiro", 2);

		var camera = Camera<biblio_camera>("musique_biblio");
		camera.imageFondu = Fondu();
		camera.joueurPos = wiro.transform;
		// These names must match private instance fields of biblio_camera: GetField returns null
		// for any other name, and Regler then throws.
		Regler(camera, "suivreJoueur", true);
		Regler(camera, "minX", 0f);
		Regler(camera, "maxX", 120f);
		Regler(camera, "maxY", 20f);

		// Six books tagged Livre sit at x = 5, 10, …, 30 and y = 3, each a trigger box with a
		// sprite.
		for (var i = 1; i <= 6; i++) Declencheur("livre" + i, "Livre", 5 * i, 3).AddComponent<biblio_livre_anim>();
		Enfant("enfant1", 20, 0);
		Enfant("enfant2", 115, 15);

		var fantome1 = Declencheur("fantome1", "Untagged", 40, 0).AddComponent<biblio_fantome_1>();
		fantome1.joueur = jeu;
		fantome1.balises = new[] { Objet("balise1", null, 40, 0), Objet("balise2", null, 50, 5), Objet("balise3", null, 45, -5) }
			.Select(balise => balise.transform).ToArray();
		Regler(fantome1, "vitesse", 0.05f);
		// Starting at Wiro's point makes no contact by itself: contacts exist only once the host
		// reports them through Moteur.Toucher.
		Declencheur("fantome2", "Untagged", 0, 0).AddComponent<biblio_fantome_2>();
	}

	// A child who flees along a route of three points, with its emotes for each side of the library.
	static void Enfant(string nom, float x, float y)
	{
		// The collider is a circle trigger, so this child's contacts arrive as OnTrigger messages.
		var objet = Declencheur<CircleCollider2D>(nom, "Untagged", x, y);
		objet.AddComponent<Animator>();
		objet.AddComponent<AudioSource>().playOnAwake = false;
		var enfant = objet.AddComponent<biblio_enfants>();
		// The route is three separate objects with no parent, so moving the child leaves them in
		// place. For enfant1 at (20, 0), the route runs (24, 0), (24, 3), (20, 3).
		enfant.trajetFuite = new[] { Objet(nom + "_fuite1", null, x + 4, y), Objet(nom + "_fuite2", null, x + 4, y + 3), Objet(nom + "_fuite3", null, x, y + 3) }
			.Select(point => point.transform).ToArray();
		// The emotes sit one unit above the child and are its children, so they follow its
		// activity and are removed with it. Only the fear emotes get a SpriteRenderer.
		enfant.spritePeur = Objet(nom + "_peur", objet, x, y + 1).AddComponent<SpriteRenderer>();
		enfant.spritePeurG = Objet(nom + "_peur_g", objet, x, y + 1).AddComponent<SpriteRenderer>();
		enfant.spritePeurBG = Objet(nom + "_peur_bg", objet, x, y + 1).AddComponent<SpriteRenderer>();
		enfant.spritePeurBD = Objet(nom + "_peur_bd", objet, x, y + 1).AddComponent<SpriteRenderer>();
		enfant.spriteSoulage = Objet(nom + "_soulage", objet, x, y + 1);
		enfant.spriteSoulageG = Objet(nom + "_soulage_g", objet, x, y + 1);
		enfant.spriteSoulageBG = Objet(nom + "_soulage_bg", objet, x, y + 1);
		enfant.spriteSoulageBD = Objet(nom + "_soulage_bd", objet, x, y + 1);
		enfant.sonPeur = new AudioClip("son_peur", 1);
		enfant.sonRassure = new AudioClip("son_rassure", 1);
	}
}
