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
		Moteur.Enregistrer("couloir", Couloir);
		Moteur.Enregistrer("biblio", Biblio);
		Moteur.Enregistrer("foret", Foret);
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
			// The clip set on the player plays when no game_data chooses one.
			lecture.videoPlayer.clip = lecture.videoFr;
			Regler(lecture, "sceneSuivante", suivante);
			Regler(lecture, "sonFrancais", 0.8f);
		});
	}

	static GameObject Cache(GameObject objet)
	{
		objet.SetActive(false);
		return objet;
	}

	// The pause menu, the same in the three levels; couloir_gameplay and the others hide it at start.
	// As in the scene file, the two confirmation parts are built hidden.
	static UI_pause Pause()
	{
		var racine = Objet("pause");
		var pause = racine.AddComponent<UI_pause>();
		pause.partieGenerale = Partie("partie_generale", racine, ("reprendre", null), ("recommencer", "choixRecommencer"),
			("menu", "choixMenu"), ("quitter", "choixQuitter"));
		pause.partieMenu = Cache(Partie("partie_menu", racine, ("confirmer_menu", "choixConfirmerMenu"), ("annuler_menu", "choixAnnulerMenu")));
		pause.partieQuitter = Cache(Partie("partie_quitter", racine, ("confirmer_quitter", "choixConfirmerQuitter"),
			("annuler_quitter", "choixAnnulerQuitter")));
		pause.contenuTouches = Image("touches", racine, Color.white);
		pause.zqsd = new Sprite("zqsd");
		pause.fleches = new Sprite("fleches");
		return pause;
	}

	static GameObject Partie(string nom, GameObject pause, params (string nom, string coche)[] boutons)
	{
		var partie = Objet(nom, pause);
		foreach (var (bouton, coche) in boutons)
		{
			var image = Image(bouton, partie, Color.white);
			var option = image.gameObject.AddComponent<menu_controller_option>();
			option.image = image;
			Cocher(option, "choixReprendre", coche);
		}
		return partie;
	}

	static GameObject Wiro(float gravite, bool declencheur, float x = 0, float y = 0)
	{
		var wiro = Objet("wiro", null, x, y, "Player");
		wiro.AddComponent<Rigidbody2D>().gravityScale = gravite;
		wiro.AddComponent<SpriteRenderer>();
		wiro.AddComponent<Animator>();
		wiro.AddComponent<AudioSource>().playOnAwake = false;
		wiro.AddComponent<BoxCollider2D>().isTrigger = declencheur;
		return wiro;
	}

	// The level's camera, which plays its music; the level gives it the fade.
	static T Camera<T>(string musique) where T : MonoBehaviour, new()
	{
		var camera = Objet("camera");
		var son = camera.AddComponent<AudioSource>();
		son.clip = new AudioClip(musique, 60);
		son.loop = true;
		return camera.AddComponent<T>();
	}

	static GameObject[] Coeurs(GameObject hud, int nombre) =>
		Enumerable.Range(1, nombre).Select(i => Image("coeur" + i, hud, Color.white).gameObject).ToArray();

	// A sprite that the player passes through, with its sound if it has one.
	static GameObject Declencheur(string nom, string tag, float x, float y, string son = null) =>
		Declencheur<BoxCollider2D>(nom, tag, x, y, son);

	static GameObject Declencheur<T>(string nom, string tag, float x, float y, string son = null) where T : Collider2D, new()
	{
		var objet = Objet(nom, null, x, y, tag);
		objet.AddComponent<SpriteRenderer>();
		objet.AddComponent<T>().isTrigger = true;
		if (son == null) return objet;
		var source = objet.AddComponent<AudioSource>();
		source.clip = new AudioClip(son, 0.5f);
		source.playOnAwake = false;
		return objet;
	}

	static void Chargement()
	{
		var animation = Objet("animation");
		animation.AddComponent<Animator>();
		animation.AddComponent<animation_chargement>();
	}
}
