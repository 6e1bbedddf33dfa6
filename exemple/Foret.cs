// The scene foret: the platformer where Wiro collects the ship's parts, built in code (see Scenes.cs).
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Foret()
	{
		var hud = Objet("interface");
		var coeurs = Coeurs(hud, 5);
		coeurs[0].AddComponent<ui_icon_blink>();

		// Gravity scale 1, a solid box, starting at (0, 1). Each 0.02 s step takes about 0.196
		// from his vertical speed, unless he touches a solid.
		var wiro = Wiro(1, false, 0, 1);
		var jeu = wiro.AddComponent<foret_gameplay>();
		jeu.iconeWarp = Objet("icone_warp", wiro, 0, 2);
		jeu.coeur1 = coeurs[0];
		jeu.coeur2 = coeurs[1];
		jeu.coeur3 = coeurs[2];
		jeu.coeur4 = coeurs[3];
		jeu.coeur5 = coeurs[4];
		jeu.compteurText = Objet("compteur", hud).AddComponent<Text>();
		jeu.InterfaceJeu = hud;
		jeu.MenuPause = Pause();
		jeu.imageWarp = Image("ecran_warp", null, new Color(1, 1, 1, 0));
		jeu.son_vie = new AudioClip("son_vie", 0.5f);
		jeu.son_perdre_une_vie = new AudioClip("son_perdre_une_vie", 0.5f);
		jeu.son_piecevaisseau = new AudioClip("son_piece_vaisseau", 0.5f);
		jeu.son_tomberdelecran = new AudioClip("son_tomber", 0.5f);
		jeu.son_recommencer = new AudioClip("son_recommencer", 2);
		jeu.son_warp = new AudioClip("son_warp", 0.75f);
		Regler(jeu, "forceSaut", 6f);
		Regler(jeu, "sante", 4);

		var camera = Camera<foret_camera>("musique_foret");
		camera.imageFondu = Fondu();
		camera.joueurPos = wiro.transform;
		camera.maxX = 60;

		var sol1 = Solide("sol1", "Sol", 0, 0);
		Solide("sol2", "Sol", 15, 2);
		var champi = Declencheur("champi", "Rebond", 8, -3, "son_rebond");
		champi.AddComponent<Animator>();
		Regler(champi.AddComponent<foret_champi_rebond>(), "forceRebond", 12f);
		// Ten ship parts at x = 5 to 50 by steps of 5 and y = 3, each tied to its own dark grey
		// HUD image, piece_hud1 to piece_hud10.
		for (var i = 1; i <= 10; i++)
			Declencheur("piece" + i, "Vaisseau", 5 * i, 3).AddComponent<foret_vaisseau>().pieceHUD =
				Image("piece_hud" + i, hud, new Color(0.2f, 0.2f, 0.2f));
		Declencheur("vie1", "VieBonus", 12, 3);
		Declencheur("vie2", "VieBonus", 25, 4);
		Declencheur("malus1", "Malus", 18, 1);
		Declencheur("malus2", "Malus", 33, 1);
		Solide("ennemi", "Ennemi", 22, 1);

		var warp = Declencheur("warp", "Warp", 40, 1);
		warp.AddComponent<Animator>();
		var zone = warp.AddComponent<foret_warp>();
		// The warp leads to (120, 1), which lies between the minX of 100 and maxX of 140 set next.
		zone.lieuTeleportation = Objet("sortie_warp", null, 120, 1).transform;
		zone.minX = 100;
		zone.maxX = 140;

		// Reported while the scene is built, this contact sends no message and runs no frame.
		// Charger sends OnCollisionEnter2D once the objects are awake, since both boxes are solid.
		// Physique then keeps Wiro's downward speed at zero while the contact lasts.
		Moteur.Toucher(wiro, sol1);
	}

	// A sprite that stops the player.
	static GameObject Solide(string nom, string tag, float x, float y)
	{
		// Declencheur's trigger box is made solid, so contacts reach the scripts as OnCollision
		// messages and stop the player's fall.
		var objet = Declencheur(nom, tag, x, y);
		objet.GetComponent<Collider2D>().isTrigger = false;
		return objet;
	}
}
