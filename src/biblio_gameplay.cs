/*
 * Runs the player for the library level. It moves the player from input, counts collected books
 * into a knowledge score that feeds a gauge, and applies the pause state to timeScale and the
 * menus every LateUpdate. Children call comprendEnfants and couleurComprehension on this component
 * and start the closing dialogue through commencerDialogueFin. That dialogue freezes the player
 * and shows a speech bubble, then fades out through biblio_camera and loads transition_02.
 * recommencerNiveau fades the same way and reloads the current scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class biblio_gameplay : MonoBehaviour {
	private Rigidbody2D rb;

	public GameObject bulleDialogue;
	public GameObject bulleDialogueG;
	public GameObject bulleDialogueBG;
	public GameObject bulleDialogueBD;

	/// <summary>
	/// Clamped to [0, connaissanceMax] in LateUpdate, and may exceed it between a pickup and the
	/// next LateUpdate.
	/// </summary>
	private float scoreConnaissance; //Livres collectés
	/// <summary>
	/// Indexed by the truncated score, so it needs connaissanceMax+1 sprites (0 to 5 with the
	/// default).
	/// </summary>
	public Sprite[] imagesJauge; //Jauge de compréhension des enfants
	public Image jauge;

	[Header("Menus")]
	public GameObject InterfaceJeu;

	public UI_pause MenuPause;
	private bool enPause;

	[Header("Bruitages")]
	public AudioClip[] sonCollecte;

	public AudioClip sonLivre;
	public AudioClip dialogue;
	private bool enDialogue;
	
	[Header("Paramètres gameplay")]
	[SerializeField] private float vitesse = 2.0f;

	[SerializeField] private float connaissanceMax = 5.0f;

	// Use this for initialization
	private void Start() {
		rb = GetComponent<Rigidbody2D>();
		if (rb == null) throw new MissingComponentException("Rigidbody2D manquant dans " + gameObject.name);

		MenuPause.gameObject.SetActive(false);
		InterfaceJeu.SetActive(true);
	}

	// Update is called once per frame
	private void Update() {
		// During dialogue the body is put to sleep instead of being driven by input.
		if (!enDialogue)
			rb.velocity = new Vector2(Input.GetAxis("Horizontal") * vitesse, Input.GetAxis("Vertical") * vitesse);
		else rb.Sleep();

		// The pause button toggles the flag here, and the UI resume button clears it through
		// mettreEnPause.
		if (Input.GetButtonDown("Pause")) enPause = !enPause;

		//Animation directions
		if (rb.velocity.x >= 0.02f) {
			GetComponent<SpriteRenderer>().flipX = false;
			GetComponent<Animator>().SetBool("marche_cote", true);
		}
		else if (rb.velocity.x <= -0.02f) {
			GetComponent<SpriteRenderer>().flipX = true;
			GetComponent<Animator>().SetBool("marche_cote", true);
		}
		else GetComponent<Animator>().SetBool("marche_cote", false);

		if (rb.velocity.y >= 0.02f) {
			GetComponent<Animator>().SetBool("marche_dos", true);
			GetComponent<Animator>().SetBool("marche_face", false);
		}
		else if (rb.velocity.y <= -0.02f) {
			GetComponent<Animator>().SetBool("marche_dos", false);
			GetComponent<Animator>().SetBool("marche_face", true);
		}
		else {
			GetComponent<Animator>().SetBool("marche_dos", false);
			GetComponent<Animator>().SetBool("marche_face", false);
		}
	}

	private void LateUpdate() {
		//Limiter score comprehension
		if (scoreConnaissance > connaissanceMax) scoreConnaissance = connaissanceMax;
		else if (scoreConnaissance < 0.0f) scoreConnaissance = 0.0f;

		// The cast truncates the score. A score of 4 selects imagesJauge[4].
		jauge.sprite = imagesJauge[(int) scoreConnaissance];

		//Clignoter si on peut parler
		if (scoreConnaissance >= connaissanceMax)
			jauge.color = new Color(1, 1, 1, Mathf.PingPong(Time.time, 0.25f) + 0.75f);
		else jauge.color = Color.white;

		// Pause is reapplied every frame, so this flag overrides any timeScale set elsewhere while
		// the level runs.
		if (enPause) {
			Time.timeScale = 0;
			MenuPause.SetActive(true);
			InterfaceJeu.SetActive(false);
		}
		else {
			Time.timeScale = 1;
			MenuPause.SetActive(false);
			InterfaceJeu.SetActive(true);
		}
	}

	private void OnTriggerEnter2D(Collider2D collision) {
		if (collision.tag == "Livre") {
			// The score is read right away, before LateUpdate clamps it.
			scoreConnaissance++;
			GetComponent<AudioSource>().PlayOneShot(sonLivre);
			Destroy(collision.gameObject);
			// The first book plays sonCollecte[0]. When the gauge fills, two chained clips play
			// instead, so sonCollecte needs connaissanceMax+1 clips.
			if (scoreConnaissance >= connaissanceMax) StartCoroutine(sonsJaugePleine());
			else GetComponent<AudioSource>().PlayOneShot(sonCollecte[(int) scoreConnaissance - 1]);
		}
	}

	public void mettreEnPause(bool value) {
		enPause = value;
	}

	public bool getEnPause() {
		return enPause;
	}

	public bool comprendEnfants() {
		return scoreConnaissance >= connaissanceMax;
	}

	public void commencerDialogueFin() {
		StartCoroutine(dialogueFin());
	}

	public Color couleurComprehension() {
		// Gray level equal to the fill ratio. For example, 2 of 5 books gives (0.4, 0.4, 0.4).
		return new Color(scoreConnaissance / connaissanceMax, scoreConnaissance / connaissanceMax,
			scoreConnaissance / connaissanceMax);
	}

	public void recommencerNiveau() {
		// Unpausing sets timeScale back to 1 in LateUpdate. Without it, the scaled WaitForSeconds
		// in recommencer would not elapse.
		enPause = false;
		StartCoroutine(recommencer());
	}
	
	
    private IEnumerator dialogueFin() {
        enDialogue = true;
        GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(2);
        // Same thresholds as the children, so the bubble matches the side of the child's emote.
        var bas = transform.position.y > 10;
        var gauche = transform.position.x >= 110;

        if (bas && gauche)
            bulleDialogueBG.SetActive(true);
        else if (gauche)
            bulleDialogueG.SetActive(true);
        else if (bas)
            bulleDialogueBD.SetActive(true);
        else
            bulleDialogue.SetActive(true);

        GetComponent<Animator>().SetBool("dialogue", true);
        GetComponent<AudioSource>().PlayOneShot(dialogue);
        yield return new WaitForSeconds(2.0f);

        GetComponent<AudioSource>().Stop();
        GetComponent<Animator>().SetBool("dialogue", false);

        bulleDialogueBG.SetActive(false);
        bulleDialogueBD.SetActive(false);
        bulleDialogueG.SetActive(false);
        bulleDialogue.SetActive(false);

        // Bubbles and sound stop, and after a 1 s pause the fade and level change begin.
        yield return new WaitForSeconds(1.0f);

        StartCoroutine(sceneSuivante());
    }

    private IEnumerator recommencer() {
        FindObjectOfType<biblio_camera>().activerFondu();
        yield return new WaitForSeconds(FindObjectOfType<biblio_camera>().getAttente());
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Plays the last collection clip, waits its full length, then plays the one after it.
    /// </summary>
    private IEnumerator sonsJaugePleine() {
        GetComponent<AudioSource>().PlayOneShot(sonCollecte[(int) connaissanceMax - 1]);
        yield return new WaitForSeconds(sonCollecte[(int) connaissanceMax - 1].length);
        GetComponent<AudioSource>().PlayOneShot(sonCollecte[(int) connaissanceMax]);
    }

    private IEnumerator sceneSuivante() {
        FindObjectOfType<biblio_camera>().activerFondu();
        yield return new WaitForSeconds(FindObjectOfType<biblio_camera>().getAttente());
        // Loads through game_data when present, or falls back to a direct scene load.
        if (FindObjectOfType<game_data>() != null)
            FindObjectOfType<game_data>().chargerNiveau("transition_02");
        else {
            print("game_data non trouvé, chargement par défaut");
            SceneManager.LoadScene("transition_02");
        }
    }
}
