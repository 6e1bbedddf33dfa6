// The scenes, built in code as the engine would build them from the scene files: each builder makes
// the objects that the scripts use and wires the fields that they read, with the scene's inspector
// values. There is no art: sprites and clips are placeholders with a name.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public static partial class Scenes
{
	public static void Enregistrer()
	{
		Moteur.Enregistrer("main_menu", MenuPrincipal);
		Moteur.Enregistrer("chargement", Chargement);
		Video("generique_intro", "couloir");
		Video("transition_01", "biblio");
		Video("transition_02", "foret");
		Video("epilogue", "main_menu");
		Video("karaoke", "main_menu");
	}

	static GameObject Objet(string nom, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
	{
		var objet = new GameObject(nom) { tag = tag };
		objet.transform.position = new Vector3(x, y, 0);
		objet.transform.SetParent(parent?.transform);
		return objet;
	}

	// A serialized private field, set the way the scene file sets it.
	static void Regler(object script, string champ, object valeur)
	{
		script.GetType().GetField(champ, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, valeur);
	}

	// A button acts on its one ticked flag: the flag ticked by default is cleared.
	static void Cocher(object bouton, string parDefaut, string coche)
	{
		if (coche == null) return;
		Regler(bouton, parDefaut, false);
		Regler(bouton, coche, true);
	}

	static Image Image(string nom, GameObject parent, Color couleur)
	{
		var image = Objet(nom, parent).AddComponent<Image>();
		image.color = couleur;
		return image;
	}

	static Image Fondu() => Image("fondu", null, Color.black);

	static void MenuPrincipal()
	{
		Objet("game_data").AddComponent<game_data>();
		Objet("menu").AddComponent<menu_controller>().imageFondu = Fondu();
		var langues = new[] { Bouton("francais", null), Bouton("occitan", "choixOcc"), Bouton("occitan_fr", "choixOccFr") };
		foreach (var langue in langues) langue.autres = langues.Where(autre => autre != langue).ToArray();
		Bouton("jouer", "jouer");
		Bouton("chanter", "chanter");
	}

	static menu_controller_text Bouton(string nom, string coche)
	{
		var image = Image(nom, null, Color.black);
		var bouton = image.gameObject.AddComponent<menu_controller_text>();
		bouton.image = image;
		bouton.couleurSurvol = new Color(0.5f, 0.5f, 0.5f);
		bouton.couleurChoix = new Color(1, 0.8f, 0);
		bouton.autres = new menu_controller_text[0];
		Cocher(bouton, "choixFr", coche);
		return bouton;
	}

	static void Video(string scene, string suivante)
	{
		Moteur.Enregistrer(scene, () =>
		{
			var video = Objet("video");
			var lecture = video.AddComponent<transition>();
			lecture.videoPlayer = video.AddComponent<VideoPlayer>();
			video.AddComponent<AudioSource>();
			lecture.videoOccitan = new VideoClip(scene + "_occitan", 4);
			lecture.videoOccitanFr = new VideoClip(scene + "_occitan_fr", 4);
			lecture.videoFr = new VideoClip(scene + "_fr", 4);
			Regler(lecture, "sceneSuivante", suivante);
			Regler(lecture, "sonFrancais", 0.8f);
		});
	}

	static void Chargement()
	{
		var animation = Objet("animation");
		animation.AddComponent<Animator>();
		animation.AddComponent<animation_chargement>();
	}
}
