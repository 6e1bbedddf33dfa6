/*
 * Runs the corridor camera. At start it clears the black overlay. After the fade time it drifts
 * forward gently, then after 2 more seconds it scrolls at a constant vitesseTravelling units per
 * second. activerFondu darkens the screen and lowers the volume. augmenterVitesse raises the
 * scroll speed at any point.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class couloir_camera : MonoBehaviour {
	[Header("Fondu noir")] public Image imageFondu;
	private bool debutScroll;
	private bool debutSmooth; // déplacement régulier de la caméra au début
	private bool afficherFondu;
	private bool baisserSon;
	[SerializeField] private float vitesseTravelling = 5.0f;
	[SerializeField] private float vitesseFondu = 1.0f;

	private void Awake() {
		StartCoroutine(attenteFinFondu());
	}

	// Update is called once per frame
	private void Update() {
		// The volume falls by 0.5 per second once baisserSon is set by activerFondu or
		// baisserVolume.
		if (baisserSon)
			GetComponent<AudioSource>().volume -= Time.deltaTime / 2;

		var c = imageFondu.color;
		if (c.a > 0.0f && !afficherFondu) {
			c.a -= vitesseFondu * Time.deltaTime;
			imageFondu.color = c;
		}

		if (afficherFondu) {
			c.a += vitesseFondu * Time.deltaTime;
			imageFondu.color = c;
		}
	}

	private void FixedUpdate() {
		if (debutScroll)
			transform.Translate(vitesseTravelling * Time.fixedDeltaTime, 0, 0);
		else if (debutSmooth) {
			var destination = transform.position;
			// The target is always v/2 ahead, and the lerp factor is fixedDeltaTime. Each step
			// therefore moves v/2·fixedDeltaTime, which is half the scroll speed per second.
			destination.x += vitesseTravelling / 2;

			transform.position = Vector3.Lerp(transform.position, destination, Time.fixedDeltaTime);
		}
	}

	public float getAttente() {
		// With vitesseFondu = 1 this returns 2.125 seconds.
		return 255.0f / (vitesseFondu * 60.0f * 2);
	}

	public void activerFondu() {
		afficherFondu = true;
		baisserSon = true;
	}

	public void augmenterVitesse(float ajout) {
		vitesseTravelling += ajout;
	}

	public void baisserVolume() {
		baisserSon = true;
	}

	private IEnumerator attenteFinFondu() {
		// The movement waits the same time that other callers wait for a fade.
		yield return new WaitForSeconds(getAttente());
		debutSmooth = true;
		yield return new WaitForSeconds(2.0f);
		debutScroll = true;
	}
}
