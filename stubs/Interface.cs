// Stand-in for the Unity engine (see stubs/Moteur.cs): scenes, UI, pointer events and video, only
// the members that src/ calls.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Moteur.DemanderScene(sceneName, null); }

		/// <summary>
		/// Here the load completes at the end of the frame that asked for it; Unity's asynchronous
		/// load completes over later frames.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var operation = new AsyncOperation();
			Moteur.DemanderScene(sceneName, operation);
			return operation;
		}

		public static Scene GetActiveScene() => new Scene { name = Moteur.sceneActive };
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float remplissage = 1;

		public Color color { get; set; } = Color.white;
		public Sprite sprite { get; set; }

		public float fillAmount
		{
			get => remplissage;
			set => remplissage = Mathf.Clamp(value, 0, 1);
		}
	}

	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}
}

namespace UnityEngine.Video
{
	public class VideoClip : Object
	{
		public VideoClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; }
	}

	// A video plays its clip for the clip's length in real time.
	public class VideoPlayer : Behaviour
	{
		double fin;

		public VideoClip clip { get; set; }
		public bool isPlaying => fin > Time.tempsReel;

		public void Play()
		{
			if (clip == null) return;
			fin = Time.tempsReel + clip.length;
			Moteur.Ecrire("vidéo : " + clip.name + " (" + name + ")");
		}
	}
}
