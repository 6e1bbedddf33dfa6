using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Player controller for the forest: movement, jumps, health, falls, ship parts, warps and pause.
/// </summary>
public class foret_gameplay : MonoBehaviour
{
	private Rigidbody2D rb;

	// Sprite qui invite à effectuer le warp
	public GameObject iconeWarp;

    // Gestion des pièces de vaisseau à récupérer
	private int piecesCollectees;

    // Variable qui contient le temps d'invulnérabilité après perte d'une vie
	private float resteInvulnerable;

	[Header("Icones santé")]
	public GameObject coeur1;
	public GameObject coeur2;
	public GameObject coeur3;
	public GameObject coeur4;
	public GameObject coeur5;

	public Text compteurText;

    // Le personnage doit toujours se respawn sur une plateforme, donc cette variable contient la dernière touchée.
	private Transform dernierePlateforme;

	[Header("Menus")]
	public GameObject InterfaceJeu;
	public UI_pause MenuPause;
	public Image imageWarp;
	private bool enPause;

	[Header("Affichage warp_zone")]
	private bool warpEnCours;
	private bool afficherEcranWarp; //Au début du warp "blanchit" l'écran, puis disparaît (fondu inverse)

	[Header("Sons & bruitages")]
	public AudioClip son_vie;
	public AudioClip son_perdre_une_vie;
	public AudioClip son_piecevaisseau;
	public AudioClip son_tomberdelecran;
	public AudioClip son_recommencer;
	public AudioClip son_warp;
	private bool enTrainDeRecommencer;
	private bool sceneSuivanteLancee;

	/*--- Variables de gameplay - Vérifier Inspecteur Unity section foret_gameplay.cs ---*/

    //Paramètres réglables dans l'inspecteur
	[Header("Paramètres gameplay")]
	[SerializeField]
	private float vitesse = 5f;
	[SerializeField]
	private float forceSaut = 2f;
	[SerializeField]
	private float vitesseMinRebond = 5f;
	[SerializeField]
	private int sante = 3;
	[SerializeField]
	private int piecesACollecter = 10;
	[SerializeField]
	private float dureeInvulnerable = 2f;

	[Header("Paramètres respawn de chute")]
	[SerializeField]
	private float zoneChute = -10f;
	[SerializeField]
	private float hauteurRespawn = 3f;

	private bool canJump = true;
	[SerializeField]
	private float vitesseEcranWarp = 2f;
	private bool canWarp = true;

	private void Awake()
	{
		rb = GetComponent<Rigidbody2D>();
		// Until a "Sol" is touched, respawn is relative to the player's own transform.
		dernierePlateforme = transform;

		if (rb == null)
		{
			throw new MissingComponentException("Rigidbody2D absent de " + gameObject.name);
		}

        // Désactive le sprite de warp au début
		iconeWarp.SetActive(false);
	}

	private void Update()
	{
        //Tant qu'il n'est pas en pleine animation de warp, le personnage peut se déplacer.
        //Pendant le warp, l'écran "blanchit" puis redevient visible, et le son de la caméra baisse puis remonte
		if (!warpEnCours)
		{
			rb.velocity = new Vector2(Input.GetAxis("Horizontal") * vitesse, rb.velocity.y);
		}
		else
		{
			// During a warp, horizontal control is blocked but gravity still acts.
			rb.velocity = new Vector2(0, rb.velocity.y);
			if (afficherEcranWarp)
			{
				Color tmp = imageWarp.color;
				// Alpha is clamped to 0..1 here because the warp image fades both in and out.
				tmp.a += vitesseEcranWarp * Time.deltaTime;
				if (tmp.a > 1f)
				{
					tmp.a = 1f;
				}
				imageWarp.color = tmp;

				FindObjectOfType<foret_camera>().GetComponent<AudioSource>().volume -= Time.deltaTime;
			}
			else
			{
				Color tmp = imageWarp.color;
				tmp.a -= vitesseEcranWarp * Time.deltaTime;
				if (tmp.a < 0f)
				{
					tmp.a = 0f;
				}
				imageWarp.color = tmp;

				FindObjectOfType<foret_camera>().GetComponent<AudioSource>().volume += Time.deltaTime;
			}
		}

        // Tant que le temps d'invulnérabilité n'est pas écoulé, affichage semi-transparent du personnage
		if (resteInvulnerable > 0f)
		{
			resteInvulnerable -= Time.deltaTime;
			// Alpha swings between 0.5 and 1.0.
			Color couleurInvulnerable = new Color(1f, 1f, 1f, 0.5f + Mathf.PingPong(Time.time, 0.5f));
			gameObject.GetComponent<Renderer>().material.color = couleurInvulnerable;
		}
		else
		{
			gameObject.GetComponent<Renderer>().material.color = Color.white;
		}

        // Gestion du le saut
		if (Input.GetButtonDown("Jump") && canJump)
		{
			rb.AddForce(Vector2.up * forceSaut, ForceMode2D.Impulse);
			canJump = false;
		}

        // Perte d'un point de vie en cas de chute, puis respawn au-dessus de la dernière plateforme touchée
		if (transform.position.y <= zoneChute)
		{
			// Pre-decrement: falling with 1 health leaves 0 and skips the respawn, so LateUpdate
			// restarts the level.
			if (--sante > 0)
			{
				GetComponent<AudioSource>().PlayOneShot(son_tomberdelecran);
				transform.position = new Vector3(dernierePlateforme.position.x, dernierePlateforme.position.y + hauteurRespawn, transform.position.z);
				// Vertical speed is reset so the fall's momentum does not carry into the respawn.
				rb.velocity = new Vector2(rb.velocity.x, 0);
			}
		}

        //touche pour mettre le jeu en pause
		if (Input.GetButtonDown("Pause"))
		{
			enPause = !enPause;
		}

        //Réajustement du temps de pause, avec affichage du menu associé
		if (enPause)
		{
			Time.timeScale = 0;
			MenuPause.SetActive(true);
			InterfaceJeu.SetActive(false);
		}

		else
		{
			Time.timeScale = 1;
			MenuPause.SetActive(false);
			InterfaceJeu.SetActive(true);
		}
	}

	private void LateUpdate()
	{
        //affichage des coeurs selon la santé restante
		coeur5.SetActive(sante == 5);
		// Hearts 4 and 5 show only for 4–5 health. From 6 up, only heart 1 stays and the counter
		// shows e.g. "x6".
		coeur4.SetActive(sante == 4 || sante == 5);
		coeur3.SetActive(sante >= 3 && sante <= 5);
		coeur2.SetActive(sante >= 2 && sante <= 5);
		coeur1.SetActive(sante >= 1);

        //clignotement du dernier coeur si la santé est faible, compteur affiché au-delà de 5 vies
		if (sante <= 1)
		{
			coeur1.GetComponent<ui_icon_blink>().activate(true);
		}
		else
		{
			coeur1.GetComponent<ui_icon_blink>().activate(false);
		}
		if (sante >= 6)
		{
			compteurText.text = "x" + sante;
		}
		else
		{
			compteurText.text = string.Empty;
		}
		if (sante <= 0 && !enTrainDeRecommencer)
		{
			// Set before the coroutine starts so the restart sound and reload happen once.
			enTrainDeRecommencer = true;
			FindObjectOfType<foret_camera>().GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().PlayOneShot(son_recommencer);
			StartCoroutine(recommencer());
		}
        
        // Gestion des animations
		GetComponent<Animator>().SetBool("saut", !canJump);
		GetComponent<Animator>().SetBool("marche", Mathf.Abs(rb.velocity.x) > .1f);

        // Gestion du bon sens du personnage avec son déplacement
		if (rb.velocity.x <= -0.05f)
		{
			GetComponent<SpriteRenderer>().flipX = true;
		}
		else if (rb.velocity.x >= .05f)
		{
			GetComponent<SpriteRenderer>().flipX = false;
		}
        
        // Si on a collecté toutes les pièces du vaisseau, passage à la scène suivante
		if (piecesCollectees >= piecesACollecter && !sceneSuivanteLancee)
		{
			// The coroutine starts once the count reaches piecesACollecter.
			sceneSuivanteLancee = true;
			StartCoroutine(sceneSuivante());
		}
	} 

	private void OnCollisionEnter2D(Collision2D collision)
	{
        // Détection d'un resposition possible si on touche une plateforme solide
		if (collision.gameObject.tag == "Sol")
		{
			// Only a landing from above restores the jump and becomes the respawn point. Side or
			// underside hits do not.
			if (transform.position.y > collision.transform.position.y)
			{
				canJump = true;
				dernierePlateforme = collision.transform;
			}
		}

        // Si on touche un ennemi, perte de santé si la variable est à 0, soit on a plus d'invulnérabilité
        // En cas de perte de vie, appel d'un temps d'invulnérabilité pour ne pas cumuler les dégâts
		if (collision.gameObject.tag == "Ennemi" && resteInvulnerable <= 0f)
		{
			sante--;
			resteInvulnerable = dureeInvulnerable;
		}
	}

    // Perte de santé tant qu'on reste en contact avec un ennemi, hors invulnérabilité
	private void OnCollisionStay2D(Collision2D collision)
	{
		// Staying on an enemy costs one health per invulnerability period, e.g. every 2 s with
		// dureeInvulnerable 2.
		if (collision.gameObject.tag == "Ennemi" && resteInvulnerable <= 0f)
		{
			sante--;
			resteInvulnerable = dureeInvulnerable;
		}
	}

    // Si on quitte une plateforme, le saut n'est plus possible
	private void OnCollisionExit2D(Collision2D collision)
	{
		// Leaving any "Sol" collider clears the jump.
		if (collision.gameObject.tag == "Sol")
		{
			canJump = false;
		}
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
        // Activation du champi_rebond si impact vertical suffisant
		if (collision.gameObject.tag == "Rebond")
		{
			// A bounce needs a fall faster than vitesseMinRebond, e.g. below -5 with the default.
			if (rb.velocity.y < -vitesseMinRebond)
			{
				foret_champi_rebond reb = collision.GetComponent<foret_champi_rebond>();
				// Zeroing the fall first makes the bounce height independent of fall speed.
				rb.velocity = new Vector2(rb.velocity.x, 0);
				reb.activerAnimRebond();
				rb.AddForce(Vector2.up * reb.getForceRebond(), ForceMode2D.Impulse);
			}
		}
        
        //Récupération d'un objet du vaisseau
		else if (collision.gameObject.tag == "Vaisseau")
		{
			piecesCollectees++;
			// The HUD piece is lit before the object is destroyed.
			collision.gameObject.GetComponent<foret_vaisseau>().activerPiece();
			Destroy(collision.gameObject);
			GetComponent<AudioSource>().PlayOneShot(son_piecevaisseau);
		}
        
        // Récupération d'une vie
		else if (collision.gameObject.tag == "VieBonus")
		{
			// No upper cap. Above 5, the counter takes over the display.
			sante++;
			Destroy(collision.gameObject);
			GetComponent<AudioSource>().PlayOneShot(son_vie);
		}

        // Perte d'un point de vie
		else if (collision.gameObject.tag == "Malus")
		{
			sante--;
			Destroy(collision.gameObject);
			// Half the normal invulnerability, e.g. 1 s with the default 2 s.
			resteInvulnerable = dureeInvulnerable / 2f;
			GetComponent<AudioSource>().PlayOneShot(son_perdre_une_vie);
		}

        // Apparition du sprite de warp si on touche la zone de warp
		else if (collision.gameObject.tag == "Warp" && canWarp)
		{
			iconeWarp.SetActive(true);
		}
	}

	private void OnTriggerStay2D(Collider2D other)
    {
        // Sprite qui invite à effectuer l'animation de warp
		if (other.gameObject.tag == "Warp")
		{
			if (canWarp && !warpEnCours)
			{
				iconeWarp.SetActive(true);
			}
			else
			{
				iconeWarp.SetActive(false);
			}

            // Action si on touche ET VEUT warp
			if (Input.GetAxis("Vertical") <= -0.05 && canWarp)
			{
				// The coroutine runs up to its first yield at once, so canWarp is false before the
				// next Stay call.
				other.GetComponent<foret_warp>().demarrerAnimation();
				StartCoroutine(animationWarp(other.GetComponent<foret_warp>()));
			}
		}
	}

    // Désactivation du sprite de warp
	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag == "Warp")
		{
			iconeWarp.SetActive(false);
		}
	}

    // Mise en pause du jeu ou non
	public void mettreEnPause(bool value)
	{
		enPause = value;
	}

	public bool getEnPause()
	{
		return enPause;
	}

    // Refaire le niveau en cas de GAMEOVER
	public void recommencerNiveau()
	{
		enPause = false;
		StartCoroutine(recommencer());
	}

    // Coroutine de recommencement au niveau actuel
	private IEnumerator recommencer()
	{
		FindObjectOfType<foret_camera>().activerFondu();
		yield return new WaitForSeconds(FindObjectOfType<foret_camera>().getAttente());
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

    // Animation du warp : Wiro disparaît et réapparaît sur un autre point de la forêt.
	private IEnumerator animationWarp(foret_warp warp)
	{
		iconeWarp.SetActive(false);
		warpEnCours = true;
		canWarp = false;
		GetComponent<AudioSource>().PlayOneShot(son_warp);
		// Timeline: 0.75 s sound, 1.5 s whitening, teleport, 1 s clearing, then 1 s cooldown,
		// about 4.25 s in all.
		yield return new WaitForSeconds(0.75f);

		afficherEcranWarp = true; //On "blanchit" l'écran

		yield return new WaitForSeconds(0.75f * 2f);
        
        // Téléportation
		transform.position = warp.lieuTeleportation.position;

        // Déplacement de la caméra pour rester centré sur le personnage
		foret_camera cam = FindObjectOfType<foret_camera>();
		// The camera is snapped, not lerped, so it does not sweep across the level. The new bounds
		// come from the warp.
		cam.transform.position = new Vector3(transform.position.x, cam.transform.position.y, cam.transform.position.z);
		cam.minX = warp.minX;
		cam.maxX = warp.maxX;

		afficherEcranWarp = false; //disparition du "blanchiment" d'écran

		yield return new WaitForSeconds(1f);
		warpEnCours = false;

		StartCoroutine(attenteWarp());
	}

    // Gestion du laps de temps avant de pouvoir réeffectuer le warp
	private IEnumerator attenteWarp()
	{
		// Warps stay blocked until this delay ends, even after control returns.
		canWarp = false;
		yield return new WaitForSeconds(1f);
		canWarp = true;
	}

    // Passage de la scène actuelle à la scène suivante pour effectuer la fin du niveau
	private IEnumerator sceneSuivante()
	{
		FindObjectOfType<foret_camera>().activerFondu();
		yield return new WaitForSeconds(FindObjectOfType<foret_camera>().getAttente());
		if (FindObjectOfType<game_data>() != null)
		{
			FindObjectOfType<game_data>().chargerNiveau("epilogue");
		}
		else
		{
			print("game_data non trouvé, chargement par défaut");
			SceneManager.LoadScene("epilogue");
		}
	}
}
