using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Player controller for the timed corridor: movement, lives, keys, level timer, pause and scene
/// changes.
/// </summary>
public class couloir_gameplay : MonoBehaviour
{
	private Rigidbody2D rb;
	private SpriteRenderer sprR;
	private Animator anim;
	private float resteInvulnerable; //temps restant avant la perte d'invulnérabilité
	private int clesCollectees;
	[Header("Icones vie")]
	public GameObject coeur1;
	public GameObject coeur2;
	public GameObject coeur3;
	[SerializeField]
	public Text texteCle;
	public Image chrono;
	[Header("Menus")]
	public GameObject InterfaceJeu;
	public UI_pause MenuPause;
	private bool enPause;
	[Header("Sons et bruitages")]
	public AudioClip son_perdrevie;
	public AudioClip son_recommencer;
	private bool gameoverLance;

	//Paramètres gameplay a régler dans l'inspecteur
	[Header("Paramètres gameplay")]
	[SerializeField]
	private float vitesseWiro = 2f;
	[SerializeField]
	private float dureeInvulnerable = 2f;
	private int nombreVies = 3;
	[SerializeField]
	private int objectifCles = 5;
	[Header("Durée niveau")]
	[SerializeField]
	private float tempsNiveau = 30f;

	private void Start()
	{
		//vsync pour que l'action suive l'écran même avec des FPS élevés
		QualitySettings.vSyncCount = 1;
		Application.targetFrameRate = 60;

		rb = GetComponent<Rigidbody2D>();
		sprR = GetComponent<SpriteRenderer>();
		anim = GetComponent<Animator>();

		if (rb == null)
		{
			throw new MissingComponentException("Rigidbody2D missing in " + gameObject.name);
		}
		if (sprR == null)
		{
			throw new MissingComponentException("SpriteRenderer missing in " + gameObject.name);
		}
		if (anim == null)
		{
			throw new MissingComponentException("Animator missing in " + gameObject.name);
		}

        // Gestion du menu pause en début de scène
        MenuPause.gameObject.SetActive(false);
		InterfaceJeu.SetActive(true);
	}

	private void Update()
	{
        //Déplacement du personnage en X et en Y à chaque imagea enregistrée
        if (nombreVies > 0 && chrono.fillAmount < 1)
        {
		    // Movement, inputs and the timer run only while lives remain and the gauge is not
		    // full. After that, velocity keeps its last value and pause is forced off.
		    rb.velocity = new Vector2(Input.GetAxis("Horizontal") * vitesseWiro,Input.GetAxis("Vertical") * vitesseWiro);
            
            //touche P pour passer au niveau suivant (debug)
            if (Input.GetKeyDown(KeyCode.P))
			{
				StartCoroutine(sceneSuivante());
			}

            //touche pour mettre le jeu en pause
            if(Input.GetButtonDown("Pause"))
            {
                enPause = !enPause;
            }

		//temps de jeu qui s'affiche en image à l'écran
		chrono.fillAmount = (Time.timeSinceLevelLoad - FindObjectOfType<couloir_camera>().getAttente()) / tempsNiveau;
		//perte de partie si le temps est fini
			if (chrono.fillAmount >= 1)
			{
				// The gauge counts from the end of the camera's wait, and Image clamps fillAmount
				// to 0..1. With a 2 s wait and tempsNiveau 30, it stays empty for 2 s and fills 32
				// s after load. The guard above stops this end-of-time branch from running again
				// in later frames.
				if (clesCollectees >= objectifCles)
				{
					StartCoroutine(sceneSuivante());
				}
				else
				{
					sonGameOver();
					StartCoroutine(recommencer());
				}
			}

            //choix de l'animation de Wiro en fonction de sa vitesse
            if (Mathf.Abs(rb.velocity.x) < 0.05)
			    {
				    // With x near zero but y moving, "move" keeps its previous value.
				    if (Mathf.Abs(rb.velocity.y) < 0.05)
				    {
					    anim.SetBool("move", false);
				    }
			    }
			    else
			    {
				    anim.SetBool("move", true);
			    }

			    //tant que le temps d'invulnérabilité n'a pas terminé, Wiro n'est pas affecté par les collisions. Affichage semi-transparent visuel
			    if (resteInvulnerable > 0f)
			    {
				    resteInvulnerable -= Time.deltaTime;
				    // Alpha swings between 0.5 and 1.0 with a 0.5 s half-period.
				    Color couleurInvulnerable = new Color(1f, 1f, 1f, 0.5f + Mathf.PingPong(Time.time, 0.5f));
				    gameObject.GetComponent<Renderer>().material.color = couleurInvulnerable;
			    }
			    else
			    {
				    gameObject.GetComponent<Renderer>().material.color = Color.white;
			    }
            }
                else
                {
                enPause = false;
                }
	    }

	private void LateUpdate()
	{
        //actualise le nombre de coeurs d'affichage
		coeur3.SetActive(nombreVies >= 3);
		coeur2.SetActive(nombreVies >= 2);
		coeur1.SetActive(nombreVies >= 1);

        // Si le perso n'a plus qu'une vie, appel de l'anim des coeurs clignotants
		if (nombreVies <= 1)
		{
			// Assumes each heart object carries a ui_icon_blink component.
			coeur1.GetComponent<ui_icon_blink>().activate(true);
		}
		else
		{
			coeur1.GetComponent<ui_icon_blink>().activate(false);
		}

        // Si le perso n'a plus de vie, Game Over
		if (nombreVies <= 0)
		{
			sonGameOver();
			StartCoroutine(recommencer());
		}

        //Déplacement du personnage et gestion de la bonne symétrie selon le sens de déplacement du perso
        if (rb.velocity.x <= -0.05)
		{
			sprR.flipX = true;
		}
		else if (rb.velocity.x >= .05)
		{
			sprR.flipX = false;
		}
 
        // Gestion menu pause, avec affichage du menu associé
		if (enPause)
		{
			// timeScale 0 also freezes WaitForSeconds in the fade coroutines, so they resume only
			// after unpausing.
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
	
	private void OnCollisionEnter2D(Collision2D other)
	{
        //Action si le perso touche un autre objet, on joue son audio
		if (other.gameObject.GetComponent<AudioSource>() != null && other.gameObject.GetComponent<couloir_porte>() == null && other.gameObject.GetComponent<AudioSource>().clip != null)
		{
			// Doors are excluded and play nothing here. Other objects play through their own
			// AudioSource, not the player's.
			other.gameObject.GetComponent<AudioSource>().Play();
		}
	}
	

	private void OnTriggerEnter2D(Collider2D other)
    { 
		// Enemy sounds come from couloir_ennemi below, so they are not played twice.
		if (other.GetComponent<couloir_porte>() == null && other.tag != "Ennemi")
		{
            jouerSon(other.gameObject);
        }
		// Si on ne possède pas de temps d'invulnérabilité, le perso perd une vie au contact d'un ennemi
		if (other.tag == "Ennemi" && resteInvulnerable <= 0f)
        {
			// Any object tagged "Ennemi" must carry couloir_ennemi.
			perdreVie();
			resteInvulnerable = dureeInvulnerable;
			other.GetComponent<couloir_ennemi>().jouerSon();
		}
        // Collision avec une clé positive ou négative
		else if (other.tag == "Cle")
		{
			clesCollectees += 1;
			Destroy(other.gameObject);
			texteCle.text = "x" + clesCollectees;
		}
		else if (other.tag == "CleMalus")
		{
			// A malus key taken at 0 keys leaves the count at 0 (0 → -1 → 0).
			clesCollectees -= 1;
			Destroy(other.gameObject);
            // Tant que le perso n'a pas de clés, le compteur est à 0
			if (clesCollectees < 0)
			{
				clesCollectees = 0;
			}
			texteCle.text = "x" + clesCollectees;
		}
	}

    // Gestion des vies perdues par le perso + son de perte de vie
	public void perdreVie()
	{
		// No lower bound. The count can drop below 0 before the restart takes effect.
		nombreVies -= 1;
		GetComponent<AudioSource>().PlayOneShot(son_perdrevie);
	}

    // Restaure les vies du personnage
	public void restaurerVies()
	{
		// Always resets to 3, even if the count is already higher.
		nombreVies = 3;
	}

    // Met le jeu en pause ou non
	public void mettreEnPause(bool value)
	{
		enPause = value;
	}

    //Perte de partie obligatoire et transition vers Scène du couloir déjà jouée
	public void recommencerNiveau()
	{
		enPause = false;
		StartCoroutine(recommencer());
	}

    //Son en cas de collision. Variable d'entrée = GameObject concerné
	private void jouerSon(GameObject obj)
	{
		if (obj.GetComponent<AudioSource>() != null && obj.GetComponent<AudioSource>().clip != null)
		{
			print("Son joué de " + obj.name);
			GetComponent<AudioSource>().PlayOneShot(obj.GetComponent<AudioSource>().clip);
		}
	}

    // Son du recommencement, seulement si il n'a pas été joué déjà auparavant
	public void sonGameOver()
	{
		// The flag keeps the sound and volume drop to the first call. Both the timer and the doors
		// can call this.
		if (!gameoverLance)
		{
			rb.Sleep();
			FindObjectOfType<couloir_camera>().baisserVolume();
			GetComponent<AudioSource>().PlayOneShot(son_recommencer);
			gameoverLance = true;
		}
	}

	// Récupère le compteur de vies
	public int getLifes()
	{
		return nombreVies;
	}

    // Récupère le compteur de clés collectées
	public int getClesCollectes()
	{
		return clesCollectees;
	}

    // getter pour voir si le jeu est en pause
	public bool getEnPause()
	{
		return enPause;
	}

    // Fondu en cas de recommencement de niveau
	private IEnumerator recommencer()
	{
		// The wait comes from the camera so that the reload happens after its fade.
		FindObjectOfType<couloir_camera>().activerFondu();
		yield return new WaitForSeconds(FindObjectOfType<couloir_camera>().getAttente());
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

    // Passage à la scène suivante depuis le process commun
	private IEnumerator sceneSuivante()
	{
		FindObjectOfType<couloir_camera>().activerFondu();
		yield return new WaitForSeconds(FindObjectOfType<couloir_camera>().getAttente());
		// game_data persists across scenes and goes through the loading screen. Without it the
		// scene loads directly.
		if(FindObjectOfType<game_data>() != null)
		{
            FindObjectOfType<game_data>().chargerNiveau("transition_01");
		}
		else
		{
			print("game_data non trouvé, chargement par défaut");
			SceneManager.LoadScene("transition_01");
		}
	}
}
