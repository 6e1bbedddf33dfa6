/*
 * Controls a child in the library. When the player touches it, the child either flees to its next
 * waypoint or plays the closing dialogue, depending on whether the player's knowledge is full. On
 * fleeing, it shows a fear emote tinted by the player's comprehension, disables its trigger and
 * moves until within 0.1 units of the target. On arrival it re-enables the trigger and hides every
 * emote. Two position thresholds pick which of four emote variants to show: y > 10 gives the "bas"
 * one and x ≥ 110 the "gauche" one.
 */
using System.Collections;
using UnityEngine;

public class biblio_enfants : MonoBehaviour {
	/// <summary>
	/// Waypoints are indexed modulo their count, so fleeing loops around the path.
	/// </summary>
	public Transform[] trajetFuite;
	private int etapeTrajet;
	private bool doitBouger;
	private Vector3 direction;

	[Header("Emotes dialogues enfant")]
	public SpriteRenderer spritePeur;

	public SpriteRenderer spritePeurG;
	public SpriteRenderer spritePeurBG;
	public SpriteRenderer spritePeurBD;
	public GameObject spriteSoulage;
	public GameObject spriteSoulageG;
	public GameObject spriteSoulageBG;
	public GameObject spriteSoulageBD;
	private bool gauche;
	private bool bas;

	[Header("Bruitages enfants")]
	public AudioClip sonPeur;

	public AudioClip sonRassure;

	// Use this for initialization
	private void Awake() {
		cacherTous();
	}

	private void FixedUpdate() {
		// direction is a fixed step, so the child moves in a straight line at constant speed.
		if (doitBouger) {
			transform.position += direction;
			// The destination index is recomputed with the current etapeTrajet each step.
			doitBouger = Vector2.Distance(transform.position, trajetFuite[etapeTrajet % trajetFuite.Length].position) >=
			             0.1f;
			if (!doitBouger) {
				// The trigger stays off while fleeing, so a second touch cannot restart the flight
				// in mid-path.
				GetComponent<CircleCollider2D>().enabled = true;
				cacherTous();
			}
		}
	}

	private void OnTriggerEnter2D(Collider2D collision) {
		if (collision.gameObject.tag == "Player") {
			bas = transform.position.y > 10;
			gauche = transform.position.x >= 110;

			if (collision.GetComponent<biblio_gameplay>().comprendEnfants()) {
				StartCoroutine(dialogueFin());
				collision.GetComponent<biblio_gameplay>().commencerDialogueFin();
			}
			else {
				// The index is incremented before use, so the first flight targets trajetFuite[1].
				// With 3 waypoints the targets go 1, 2, 0, 1…
				etapeTrajet++;
				doitBouger = true;
				GetComponent<CircleCollider2D>().enabled = false;
				// Skips the fear sound if a clip is still playing, so the sounds don't stack.
				if (!GetComponent<AudioSource>().isPlaying)
					GetComponent<AudioSource>().PlayOneShot(sonPeur);

				// Lerping by fixedDeltaTime gives a point that fraction of the way to the target.
				// Subtracting the current position below turns it into a per-step offset. For
				// example, with 0.02 the distance is covered in about 50 physics steps.
				direction = new Vector3(
					Mathf.Lerp(transform.position.x,
						trajetFuite[etapeTrajet % trajetFuite.Length].position.x, Time.fixedDeltaTime),
					Mathf.Lerp(transform.position.y,
						trajetFuite[etapeTrajet % trajetFuite.Length].position.y, Time.fixedDeltaTime),
					transform.position.z);

				direction -= transform.position;

				if (bas && gauche) {
					spritePeurBG.gameObject.SetActive(true);
					// Tinted from black (no knowledge) to white (full knowledge) by the player's
					// score.
					spritePeurBG.color = collision.GetComponent<biblio_gameplay>().couleurComprehension();
				}
				else if (gauche) {
					spritePeurG.gameObject.SetActive(true);
					spritePeurG.color = collision.GetComponent<biblio_gameplay>().couleurComprehension();
				}
				else if (bas) {
					spritePeurBD.gameObject.SetActive(true);
					spritePeurBD.color = collision.GetComponent<biblio_gameplay>().couleurComprehension();
				}
				else {
					spritePeur.gameObject.SetActive(true);
					spritePeur.color = collision.GetComponent<biblio_gameplay>().couleurComprehension();
				}
			}
		}
	}

	private void cacherTous() {
		spritePeur.gameObject.SetActive(false);
		spritePeurG.gameObject.SetActive(false);
		spritePeurBD.gameObject.SetActive(false);
		spritePeurBG.gameObject.SetActive(false);
		spriteSoulage.SetActive(false);
		spriteSoulageG.SetActive(false);
		spriteSoulageBD.SetActive(false);
		spriteSoulageBG.SetActive(false);
	}

	/// <summary>
	/// Runs the closing sequence. A white fear emote, the dialogue animation and the fear sound
	/// play for 2 s. Then nothing is shown for 2 s. Then the relief emote appears with its sound,
	/// and the dialogue animation stays on.
	/// </summary>
	private IEnumerator dialogueFin() {
		cacherTous();

		if (bas && gauche) {
			spritePeurBG.gameObject.SetActive(true);
			spritePeurBG.color = Color.white;
		}
		else if (gauche) {
			spritePeurG.gameObject.SetActive(true);
			spritePeurG.color = Color.white;
		}
		else if (bas) {
			spritePeurBD.gameObject.SetActive(true);
			spritePeurBD.color = Color.white;
		}
		else {
			spritePeur.gameObject.SetActive(true);
			spritePeur.color = Color.white;
		}

		GetComponent<Animator>().SetBool("dialogue", true);
		GetComponent<AudioSource>().PlayOneShot(sonPeur);
		yield return new WaitForSeconds(2.0f);

		cacherTous();
		GetComponent<Animator>().SetBool("dialogue", false);
		yield return new WaitForSeconds(2.0f);

		cacherTous();
		if (bas && gauche)
			spriteSoulageBG.SetActive(true);
		else if (gauche)
			spriteSoulageG.SetActive(true);
		else if (bas)
			spriteSoulageBD.SetActive(true);
		else
			spriteSoulage.SetActive(true);

		GetComponent<AudioSource>().PlayOneShot(sonRassure);
		GetComponent<Animator>().SetBool("dialogue", true);
	}
}
