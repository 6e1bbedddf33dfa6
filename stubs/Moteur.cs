// Stand-in for the Unity engine: not Unity, but a plain host written from what src/ calls, with no
// renderer, no physics from shapes and no audio output. It runs frames of 1/60 s (fixed steps of
// 0.02 s of scaled time, Update, coroutines, LateUpdate, then destructions and scene loads), sends
// the scripts' messages by name, keeps the contacts that its host reports and prints what a player
// would see or hear. The public members below are the host's part, for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;

namespace UnityEngine
{
	public static class Moteur
	{
		class Routine
		{
			public MonoBehaviour proprietaire;
			public IEnumerator corps;
			public double reprise;
			public long image;
		}

		class Contact
		{
			public GameObject a, b;
			public Collider2D ca, cb;
		}

		const double pas = 0.02;
		static readonly Dictionary<string, Action> constructeurs = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objets = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Contact> contacts = new List<Contact>();
		static readonly List<GameObject> aDetruire = new List<GameObject>();
		static readonly HashSet<Component> eveilles = new HashSet<Component>();
		static readonly Dictionary<(Type, string), MethodInfo> methodes = new Dictionary<(Type, string), MethodInfo>();
		static string sceneDemandee;
		static AsyncOperation operation;
		static bool enConstruction;
		static long image;

		public static string sceneActive { get; private set; }
		public static bool aQuitte { get; internal set; }
		public static IEnumerable<GameObject> Objets => objets.Where(o => !o.detruit);

		public static void Enregistrer(string scene, Action construire) { constructeurs[scene] = construire; }

		public static void Demarrer(string scene)
		{
			objets.Clear();
			routines.Clear();
			aDetruire.Clear();
			eveilles.Clear();
			Input.axes.Clear();
			Time.temps = Time.tempsFixe = Time.tempsReel = 0;
			Time.timeScale = 1;
			sceneDemandee = null;
			aQuitte = false;
			Charger(scene);
		}

		public static void Attendre(float secondes)
		{
			for (var i = 0; i < Math.Round(secondes * 60); i++) Image();
		}

		public static void Axe(string nom, float valeur) { Input.axes[nom] = valeur; }

		// Each of the host's inputs below lasts one frame, so that its effect shows.
		public static void Appuyer(string nom)
		{
			Input.enfonces.Add(nom);
			Image();
			Input.enfonces.Clear();
		}

		public static void Cliquer(GameObject cible)
		{
			if (!cible.activeInHierarchy)
			{
				Ecrire("rien à cliquer : " + cible.name + " n'est pas affiché");
				return;
			}
			// Enter, click and exit all reach the target in one call here. In Unity they come from
			// separate pointer movements across frames.
			var evenement = new PointerEventData();
			foreach (var g in cible.GetComponents<IPointerEnterHandler>()) Proteger(() => g.OnPointerEnter(evenement));
			foreach (var g in cible.GetComponents<IPointerClickHandler>()) Proteger(() => g.OnPointerClick(evenement));
			foreach (var g in cible.GetComponents<IPointerExitHandler>()) Proteger(() => g.OnPointerExit(evenement));
			Image();
		}

		// A contact made while a scene is built starts once its objects are awake.
		public static void Toucher(GameObject a, GameObject b)
		{
			var contact = new Contact { a = a, b = b, ca = Collisionneur(a), cb = Collisionneur(b) };
			if (contacts.Any(c => Relie(c, a, b))) Ecrire(a.name + " touche déjà " + b.name);
			else if (contact.ca == null || contact.cb == null || !a.activeInHierarchy || !b.activeInHierarchy)
				Ecrire("pas de contact entre " + a.name + " et " + b.name);
			else
			{
				contacts.Add(contact);
				if (!enConstruction) Signaler(contact, "Enter");
			}
			if (!enConstruction) Image();
		}

		public static void Separer(GameObject a, GameObject b)
		{
			var contact = contacts.FirstOrDefault(c => Relie(c, a, b));
			if (contact != null && contacts.Remove(contact) && Valide(contact)) Signaler(contact, "Exit");
			Image();
		}

		public static string Ecran()
		{
			var texte = new StringBuilder("scène " + sceneActive + ", " + Nombre(Time.timeSinceLevelLoad) + " s" +
			                              (Time.timeScale == 0 ? ", temps arrêté" : "") + "\n");
			foreach (var o in Objets.Where(o => o.activeInHierarchy))
			{
				var p = o.transform.position;
				var parties = new List<string> { o.name + " (" + Nombre(p.x) + ", " + Nombre(p.y) + ")" };
				if (o.transform.angle != 0) parties.Add("tourné de " + Nombre(o.transform.angle) + "°");
				parties.AddRange(o.composants.Select(Decrire).Where(vu => vu != null));
				texte.AppendLine(string.Join(" ; ", parties));
			}
			return texte.ToString();
		}

		static string Decrire(Component c) => c switch
		{
			Image i => "image" + (i.sprite != null ? " " + i.sprite.name : "") + " " + Couleur(i.color) +
			           (i.fillAmount < 1 ? " remplie à " + Nombre(i.fillAmount) : ""),
			SpriteRenderer s when !s.enabled => "sprite caché",
			SpriteRenderer s => "sprite " + Couleur(s.color) + (s.material.color != Color.white ? " teinte " + Couleur(s.material.color) : "") +
			                    (s.flipX ? " retourné" : ""),
			Text t => "texte \"" + t.text + "\"",
			Animator a when a.parametres.Count > 0 => "animation " + string.Join(" ", a.parametres.Select(p => p.Key + "=" + p.Value)),
			AudioSource s when s.isPlaying || s.volume < 1 => ((s.isPlaying ? "son " + string.Join(", ", s.sons.Select(x => x.clip.name)) + " " : "") +
			                                                   (s.volume < 1 ? "volume " + Nombre(s.volume) : "")).Trim(),
			VideoPlayer v when v.isPlaying => "vidéo " + v.clip.name,
			_ => null
		};

		static string Couleur(Color c) => "couleur(" + string.Join(" ", new[] { c.r, c.g, c.b, c.a }.Select(Nombre)) + ")";
		static string Nombre(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

		internal static void Ecrire(string texte) { Console.WriteLine("[" + Time.tempsReel.ToString("0.00", CultureInfo.InvariantCulture) + " s] " + texte); }

		internal static void Detruire(Object obj)
		{
			if (obj is GameObject o) aDetruire.Add(o);
		}

		internal static void DemanderScene(string scene, AsyncOperation demande)
		{
			sceneDemandee = scene;
			operation = demande;
		}

		internal static void LancerRoutine(MonoBehaviour proprietaire, IEnumerator corps)
		{
			var routine = new Routine { proprietaire = proprietaire, corps = corps };
			if (Avancer(routine)) routines.Add(routine);
		}

		// Awake for the object and its children that are active, once each; then the sounds that
		// play on awake.
		internal static void Eveiller(GameObject o)
		{
			// Only Awake is sent here; Unity also sends OnEnable after Awake to each enabled
			// script.
			if (enConstruction || !o.activeInHierarchy) return;
			var nouveaux = o.composants.Where(c => eveilles.Add(c)).ToList();
			foreach (var m in nouveaux.OfType<MonoBehaviour>()) Appeler(m, "Awake");
			foreach (var s in nouveaux.OfType<AudioSource>())
				if (s.playOnAwake) s.Play();
			foreach (var enfant in o.transform.enfants.ToList()) Eveiller(enfant.gameObject);
		}

		static void Image()
		{
			if (aQuitte) return;
			image++;
			Time.tempsReel += 1 / 60.0;
			Time.ecart = Time.timeScale / 60.0;
			Time.temps += Time.ecart;
			DemarrerEnAttente();
			while (Time.tempsFixe + pas <= Time.temps + 1e-9)
			{
				Time.tempsFixe += pas;
				Diffuser("FixedUpdate");
				Physique();
			}
			DemarrerEnAttente();
			Diffuser("Update");
			Reprendre();
			Diffuser("LateUpdate");
			Finir();
		}

		static IEnumerable<MonoBehaviour> Comportements() => objets.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
		static bool Actif(MonoBehaviour m) => m.enabled && !m.gameObject.detruit && m.gameObject.activeInHierarchy;

		static void DemarrerEnAttente()
		{
			foreach (var m in Comportements())
				if (!m.demarre && eveilles.Contains(m) && Actif(m))
				{
					m.demarre = true;
					Appeler(m, "Start");
				}
		}

		static void Diffuser(string message)
		{
			foreach (var m in Comportements())
				if (m.demarre && Actif(m)) Appeler(m, message);
		}

		static void Envoyer(GameObject o, string message, object argument)
		{
			foreach (var m in o.GetComponents<MonoBehaviour>()) Appeler(m, message, argument);
		}

		// Messages are found by name, private or not; a script's exception is printed and the game
		// goes on.
		static void Appeler(MonoBehaviour m, string message, params object[] arguments)
		{
			var cle = (m.GetType(), message);
			if (!methodes.TryGetValue(cle, out var methode))
				methodes[cle] = methode = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (methode != null) Proteger(() => methode.Invoke(m, arguments));
		}

		static void Proteger(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Ecrire("erreur : " + e.GetType().Name + " : " + e.Message);
			}
		}

		static bool Avancer(Routine routine)
		{
			var encore = false;
			Proteger(() => encore = routine.corps.MoveNext());
			if (!encore) return false;
			// Any yielded value other than WaitForSeconds resumes on the next frame's coroutine
			// pass here, including null, another coroutine or WaitForFixedUpdate. Unity waits for
			// a yielded coroutine to finish, and resumes WaitForFixedUpdate after the physics
			// step.
			routine.reprise = routine.corps.Current is WaitForSeconds attente ? Time.temps + attente.secondes : 0;
			routine.image = image;
			return true;
		}

		static void Reprendre()
		{
			foreach (var r in routines.ToList())
			{
				var o = r.proprietaire.gameObject;
				if (o.detruit || !o.activeInHierarchy) routines.Remove(r);
				else if (r.image < image && Time.temps >= r.reprise - 1e-9 && !Avancer(r)) routines.Remove(r);
			}
		}

		static Collider2D Collisionneur(GameObject o) => o.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled);
		static bool Relie(Contact c, GameObject a, GameObject b) => c.a == a && c.b == b || c.a == b && c.b == a;

		static bool Valide(Contact c) => !c.a.detruit && !c.b.detruit && c.ca.enabled && c.cb.enabled &&
		                                 c.a.activeInHierarchy && c.b.activeInHierarchy;

		static void Signaler(Contact c, string phase)
		{
			// Messages go out even with no Rigidbody2D on either side; Unity reports contacts only
			// when at least one of the objects has a Rigidbody2D.
			if (c.ca.isTrigger || c.cb.isTrigger)
			{
				Envoyer(c.a, "OnTrigger" + phase + "2D", c.cb);
				Envoyer(c.b, "OnTrigger" + phase + "2D", c.ca);
			}
			else
			{
				Envoyer(c.a, "OnCollision" + phase + "2D", new Collision2D(c.b));
				Envoyer(c.b, "OnCollision" + phase + "2D", new Collision2D(c.a));
			}
		}

		// Bodies fall under gravity, keep no downward speed on a solid, then move by their velocity;
		// the contacts that last get Stay.
		static void Physique()
		{
			contacts.RemoveAll(c => !Valide(c));
			foreach (var o in objets.ToList())
			{
				var corps = o.GetComponent<Rigidbody2D>();
				if (corps == null || corps.endormi || o.detruit || !o.activeInHierarchy) continue;
				var v = corps.vitesse;
				v.y -= (float) (9.81 * corps.gravityScale * pas);
				// Here any non-trigger contact stops a fall, whatever its side, and positions move
				// with no shape test. Unity's 2D physics resolves contacts from the colliders'
				// shapes.
				if (v.y < 0 && contacts.Any(c => (c.a == o || c.b == o) && !c.ca.isTrigger && !c.cb.isTrigger)) v.y = 0;
				corps.vitesse = v;
				o.transform.position += (Vector3) (v * (float) pas);
			}
			foreach (var c in contacts.ToList())
				if (Valide(c)) Signaler(c, "Stay");
		}

		static void Finir()
		{
			foreach (var o in aDetruire) Retirer(o);
			aDetruire.Clear();
			objets.RemoveAll(o => o.detruit);
			if (sceneDemandee == null) return;
			var scene = sceneDemandee;
			var demande = operation;
			sceneDemandee = null;
			if (Charger(scene) && demande != null) demande.isDone = true;
		}

		static void Retirer(GameObject o)
		{
			o.detruit = true;
			foreach (var enfant in o.transform.enfants) Retirer(enfant.gameObject);
		}

		// As in Unity, a scene that can't be found leaves everything as it is.
		static bool Charger(string scene)
		{
			if (!constructeurs.TryGetValue(scene, out var construire))
			{
				Ecrire("la scène " + scene + " n'a pas de constructeur : rien ne change");
				return false;
			}
			foreach (var o in objets.Where(o => !o.conserve)) Retirer(o);
			objets.RemoveAll(o => o.detruit);
			contacts.Clear();
			sceneActive = scene;
			Time.debutNiveau = Time.temps;
			Ecrire("scène : " + scene);
			var avant = objets.ToList();
			enConstruction = true;
			construire();
			enConstruction = false;
			foreach (var o in objets.Except(avant).ToList()) Eveiller(o);
			foreach (var c in contacts.ToList()) Signaler(c, "Enter");
			return true;
		}
	}
}
