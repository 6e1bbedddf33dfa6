/*
 * Drives a library camera that fades a full-screen image and can follow the player inside a box.
 * The overlay fades out from the start. After activerFondu it fades back in while the audio volume
 * drops. getAttente tells callers how long to wait before changing scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class biblio_camera : MonoBehaviour {
	[Header("Paramètres caméra")]
	[SerializeField] bool suivreJoueur = false;

	public Transform joueurPos;

	[Header("Fondu noir")] public Image imageFondu;
	private bool afficherFondu;

	private bool baisserSon;
	[SerializeField] private float minX = -10.0f;
	[SerializeField] private float maxX = 10.0f;
	[SerializeField] private float minY = -10.0f;
	[SerializeField] private float maxY = 10.0f;
	[SerializeField] private float vitesseFondu = 1.0f;

	private void Update() {
		var c = imageFondu.color;
		// The alpha fades out only while no fade-in is requested. Each frame changes it by
		// vitesseFondu * deltaTime.
		if (c.a > 0.0f && !afficherFondu) {
			c.a -= vitesseFondu * Time.deltaTime;
			imageFondu.color = c;
		}

		if (afficherFondu) {
			c.a += vitesseFondu * Time.deltaTime;
			imageFondu.color = c;
		}

		// The volume falls by 0.5 per second. Nothing here stops it at zero.
		if (baisserSon)
			GetComponent<AudioSource>().volume -= (Time.deltaTime / 2);

		// If following is on, joueurPos must be set, or every frame throws.
		if (suivreJoueur) {
			if (joueurPos != null) {
				// Eases toward the player's x and y with a factor of 2·fixedDeltaTime, and keeps
				// the camera's own z.
				transform.position = Vector3.Lerp(transform.position,
					new Vector3(joueurPos.position.x, joueurPos.position.y, transform.position.z),
					2.0f * Time.fixedDeltaTime);
				// Truncates to hundredths toward zero before clamping to [minX,maxX] and
				// [minY,maxY]. For example, 3.14159 becomes 3.14 and -1.237 becomes -1.23.
				transform.position = new Vector3(
					Mathf.Clamp((int) (transform.position.x * 100.0f) / 100.0f, minX, maxX),
					Mathf.Clamp((int) (transform.position.y * 100.0f) / 100.0f, minY, maxY),
					transform.position.z);
			}
			else throw new MissingComponentException("Joueur non renseigné dans " + gameObject.name);
		}
	}

	public float getAttente() {
		// With vitesseFondu = 1 this returns 255/120 = 2.125 seconds.
		return 255.0f / (vitesseFondu * 60.0f * 2);
	}

	public void activerFondu() {
		afficherFondu = true;
		baisserSon = true;
	}
}
