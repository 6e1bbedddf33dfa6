/*
 * Runs a corridor obstacle that stays hidden and without collision while it is more than 15 units
 * right of the camera. It then appears and starts moving left at vitesse units per second,
 * optionally rotating, and stops moving while the player is paused. It is destroyed once it falls
 * 10 units behind the camera. jouerSon plays its clip and, for objects flagged detruitAuContact,
 * hides the object and destroys it once the clip ends.
 */
using System.Collections;
using UnityEngine;

public class couloir_ennemi : MonoBehaviour {
	public Transform cam; //La caméra pour s'activer
	public couloir_gameplay joueur;
	[SerializeField] private bool detruitAuContact;
	private AudioSource sourceAudio;

	// des éléments qu'on a pas besoin d'avoir partout peuvent être pas activés -> augmente la perf
	[Header("Rotation de l'ennemi")]
	[SerializeField] private bool doitTourner;

	private bool enMouvement;
	[SerializeField] private float vitesse = 2.0f;
	[SerializeField] private float vitesseRotation = 20.0f;

	// Use this for initialization
	private void Awake() {
		sourceAudio = GetComponent<AudioSource>();
		// With a clip present, the sound is set to play once and only on demand.
		if (sourceAudio != null) {
			if (sourceAudio.clip != null) {
				sourceAudio.playOnAwake = false;
				sourceAudio.loop = false;
			}
			else Debug.LogWarning("Attention ! Pas de son défini dans " + name);
		}
		else Debug.LogWarning("Attention ! Pas d'élément source audio dans " + name);
	}

	// Update is called once per frame
	private void Update() {
		// This check runs even while paused.
		if (transform.position.x < cam.position.x - 10.0f)
			Destroy(gameObject);

		if (!joueur.getEnPause() && enMouvement) {
			var pos = transform.position;
			pos.x -= vitesse * Time.deltaTime;
			transform.position = pos;

			if (doitTourner)
				transform.Rotate(Vector3.forward, vitesseRotation * Time.deltaTime);
		}

		//Envisager le cas où ils commencent déjà en mouvement
		if (!enMouvement) {
			if (transform.position.x > cam.position.x + 15) {
				// Colliders are toggled as a BoxCollider2D if one exists, or else as a
				// PolygonCollider2D.
				gameObject.GetComponent<SpriteRenderer>().enabled = false;
				if (gameObject.GetComponent<BoxCollider2D>() != null)
					gameObject.GetComponent<BoxCollider2D>().enabled = false;
				else gameObject.GetComponent<PolygonCollider2D>().enabled = false;
			}
			else {
				gameObject.GetComponent<SpriteRenderer>().enabled = true;
				if (gameObject.GetComponent<BoxCollider2D>() != null)
					gameObject.GetComponent<BoxCollider2D>().enabled = true;
				else gameObject.GetComponent<PolygonCollider2D>().enabled = true;
				// Once moving, enMouvement is never cleared, so the object isn't hidden again.
				enMouvement = true;
			}
		}
	}

	public void jouerSon() {
		if (sourceAudio != null && sourceAudio.clip != null) {
			sourceAudio.Play();
			print("Je joue le son de " + name);
			if (detruitAuContact) StartCoroutine(detruireObjet());
		}
	}

	public AudioClip getSon() {
		return sourceAudio.clip;
	}

	public bool doitEtreDetruit() {
		return detruitAuContact;
	}

	private IEnumerator detruireObjet() {
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		if (gameObject.GetComponent<BoxCollider2D>() != null)
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		else gameObject.GetComponent<PolygonCollider2D>().enabled = false;
		// The wait uses scaled time, so pausing also delays the destruction.
		if (sourceAudio != null && sourceAudio.clip != null)
			yield return new WaitForSeconds(sourceAudio.clip.length);
		Destroy(gameObject);
	}
}
