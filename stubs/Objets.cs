// Stand-in for the Unity engine (see stubs/Moteur.cs): objects, components and transforms, only the
// members that src/ calls, plus the host's AddComponent and SetParent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// The header text is dropped here, while Unity's HeaderAttribute keeps it to draw above the
	/// field in the Inspector.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(Object obj) { Moteur.Detruire(obj); }

		/// <summary>
		/// This stub marks any object to be kept, even one with a parent, while Unity keeps only
		/// root objects and only warns for the others.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? (GameObject) target).conserve = true; }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (var o in Moteur.objets)
				if (!o.detruit && o.activeInHierarchy && o.GetComponent<T>() is T trouve) return trouve;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool demarre;

		public void StartCoroutine(IEnumerator routine) { Moteur.LancerRoutine(this, routine); }

		public static void print(object message) { Moteur.Ecrire(message?.ToString()); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> composants = new List<Component>();
		internal bool actif = true, detruit, conserve;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Moteur.objets.Add(this);
		}

		public Transform transform { get; }
		public string tag { get; set; } = "Untagged";
		public bool activeInHierarchy => actif && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			actif = value;
			if (value) Moteur.Eveiller(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var composant = new T { gameObject = this };
			composants.Add(composant);
			return composant;
		}

		public T GetComponent<T>() => composants.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => composants.OfType<T>().ToArray();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> enfants = new List<Transform>();
		internal float angle;

		Vector3 lieu;

		// A child follows its parent: moving a transform moves its children by the same offset.
		public Vector3 position
		{
			get => lieu;
			set
			{
				var ecart = value - lieu;
				lieu = value;
				foreach (var enfant in enfants) enfant.position += ecart;
			}
		}
		public Transform parent { get; private set; }

		public void SetParent(Transform nouveau)
		{
			parent?.enfants.Remove(this);
			parent = nouveau;
			nouveau?.enfants.Add(this);
		}

		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }

		// Only turns about the screen's axis are kept: a 2D game turns nothing else.
		public void Rotate(Vector3 axis, float angle) { this.angle += axis.z * angle; }
	}
}
