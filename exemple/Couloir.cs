// The scene couloir: the timed scrolling corridor, built in code (see Scenes.cs).
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Couloir()
	{
		var hud = Objet("interface");
		// Three hearts, each given a blinking icon script.
		var coeurs = Coeurs(hud, 3);
		foreach (var coeur in coeurs) coeur.AddComponent<ui_icon_blink>();
		var cles = Objet("cles", hud).AddComponent<Text>();
		cles.text = "x0";
		var chrono = Image("chrono", hud, Color.white);
		// The timer gauge starts empty; the Image stub clamps fillAmount to 0..1.
		chrono.fillAmount = 0;

		var camera = Camera<couloir_camera>("musique_couloir");
		camera.imageFondu = Fondu();

		// No gravity and a solid box. Contacts with the keys, enemies and door still come as
		// OnTrigger messages, because their boxes are triggers.
		var jeu = Wiro(0, false).AddComponent<couloir_gameplay>();
		jeu.coeur1 = coeurs[0];
		jeu.coeur2 = coeurs[1];
		jeu.coeur3 = coeurs[2];
		jeu.texteCle = cles;
		jeu.chrono = chrono;
		jeu.InterfaceJeu = hud;
		jeu.MenuPause = Pause();
		jeu.son_perdrevie = new AudioClip("son_perdre_vie", 1);
		jeu.son_recommencer = new AudioClip("son_recommencer", 2);

		// Five keys at x = 2, 4, 6, 8, 10 and y = 1, each with a son_cle source that does not play
		// on awake.
		for (var i = 1; i <= 5; i++) Declencheur("cle" + i, "Cle", 2 * i, 1, "son_cle");
		Declencheur("cle_malus", "CleMalus", 7, -1, "son_cle_malus");
		Ennemi(Declencheur("ennemi1", "Ennemi", 12, 1, "son_ennemi"), camera, jeu);
		var ennemi2 = Ennemi(Declencheur<PolygonCollider2D>("ennemi2", "Ennemi", 24, -1, "son_ennemi"), camera, jeu);
		Regler(ennemi2, "detruitAuContact", true);
		Regler(ennemi2, "doitTourner", true);

		// The camera reaches the door about 9 s after the start.
		var porte = Declencheur("porte", "Untagged", 30, 0, "son_porte");
		porte.AddComponent<Animator>();
		var serrure = porte.AddComponent<couloir_porte>();
		serrure.animationCle = Objet("cle_porte", porte, 30, 1);
		serrure.animationCle.AddComponent<SpriteRenderer>();
		Regler(serrure, "nbreClesRequis", 2);
	}

	/// <summary>
	/// Links an enemy to the camera's transform and the player script. It returns the script so the
	/// caller can set its private fields with Regler.
	/// </summary>
	static couloir_ennemi Ennemi(GameObject objet, couloir_camera camera, couloir_gameplay joueur)
	{
		var ennemi = objet.AddComponent<couloir_ennemi>();
		ennemi.cam = camera.transform;
		ennemi.joueur = joueur;
		return ennemi;
	}
}
