// Stand-in for the Unity engine (see stubs/Moteur.cs): bodies, colliders, renderers, animator and
// sound, only the members that src/ calls. There is no renderer and no audio output: sprites and
// clips are placeholders with a name, and the host prints what would be seen or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D { Impulse }

	public class Rigidbody2D : Component
	{
		internal Vector2 vitesse;
		internal bool endormi;

		public float gravityScale { get; set; } = 1;

		public Vector2 velocity
		{
			get => vitesse;
			set
			{
				vitesse = value;
				endormi = false;
			}
		}

		// A body's mass is 1, so an impulse adds itself to the velocity.
		public void AddForce(Vector2 force, ForceMode2D mode) { velocity = new Vector2(vitesse.x + force.x, vitesse.y + force.y); }

		public void Sleep()
		{
			vitesse = new Vector2(0, 0);
			endormi = true;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
	}

	public class BoxCollider2D : Collider2D { }

	public class CircleCollider2D : Collider2D { }

	public class PolygonCollider2D : Collider2D { }

	public class Collision2D
	{
		internal Collision2D(GameObject autre) { gameObject = autre; }

		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
	}

	public class Material
	{
		public Color color { get; set; } = Color.white;
	}

	public class Renderer : Behaviour
	{
		public Material material { get; } = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public bool flipX { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Animator : Behaviour
	{
		internal readonly SortedDictionary<string, string> parametres = new SortedDictionary<string, string>();

		public void SetBool(string name, bool value) { parametres[name] = value.ToString(); }

		// Without a state machine to use them, triggers stay set.
		public void SetTrigger(string name) { parametres[name] = "déclenché"; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; }
	}

	public class AudioSource : Behaviour
	{
		// What is heard: each clip with the real time at which it ends.
		internal readonly List<(AudioClip clip, double fin)> sons = new List<(AudioClip, double)>();
		float niveau = 1;

		public AudioClip clip { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool loop { get; set; }

		public float volume
		{
			get => niveau;
			set => niveau = Mathf.Clamp(value, 0, 1);
		}

		public bool isPlaying
		{
			get
			{
				sons.RemoveAll(s => s.fin <= Time.tempsReel);
				return sons.Count > 0;
			}
		}

		public void Play()
		{
			if (clip == null) return;
			sons.RemoveAll(s => s.clip == clip);
			sons.Add((clip, loop ? double.MaxValue : Time.tempsReel + clip.length));
			Moteur.Ecrire("son : " + clip.name + " (" + name + ")");
		}

		public void PlayOneShot(AudioClip son)
		{
			if (son == null) return;
			sons.Add((son, Time.tempsReel + son.length));
			Moteur.Ecrire("son : " + son.name + " (" + name + ")");
		}

		public void Stop() { sons.Clear(); }
	}
}
