using UnityEngine;

/// <summary>
/// Door that opens when the player holds enough keys. Keys are only read, never consumed.
/// </summary>
public class couloir_porte : MonoBehaviour
{
	[Header("Zones porte")]
	public GameObject animationCle;
	private bool ouverte;

	[Header("Paramètres portes")]
	[SerializeField]
	private int nbreClesRequis = 1;
	[SerializeField]
	private float ajoutVitesse = 1f;

	private void LateUpdate()
	{
        // Si la porte est ouverte, la clé disparaît
		if (ouverte)
		{
			animationCle.SetActive(false);
		}
        //Game over si la porte n'est pas ouverte au moment où elle atteint la caméra
		else if (transform.position.x <= FindObjectOfType<couloir_camera>().transform.position.x && !ouverte)
		{
			// Once a closed door reaches the camera's x, these calls repeat every frame until the
			// scene reloads.
			FindObjectOfType<couloir_gameplay>().sonGameOver();
			FindObjectOfType<couloir_gameplay>().recommencerNiveau();
		}
	}

    // Ouverture de la porte par collision
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			// Only "Player"-tagged objects are accepted, and they must carry couloir_gameplay.
			ouverte = collision.GetComponent<couloir_gameplay>().getClesCollectes() >= nbreClesRequis;
			if (ouverte)
			{
				ouverturePorte();
			}
		}
	}

    // Autre possibilité d'ouverture de la porte, si le joueur touche déjà la zone
	private void OnTriggerStay2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			// Covers a player who entered without enough keys and collects more while still inside
			// the zone.
			ouverte = collision.GetComponent<couloir_gameplay>().getClesCollectes() >= nbreClesRequis;
			if (ouverte)
			{
				ouverturePorte();
			}
		}
	}

    // Ouverture de la porte
	private void ouverturePorte()
	{
		// Disabling every collider stops both triggers, so the opening runs only once.
		foreach (Collider2D col in GetComponents<Collider2D>())
		{
			col.enabled = false;
		}
		// Opening a door resets the player's lives to 3 and speeds up the camera by ajoutVitesse.
		FindObjectOfType<couloir_gameplay>().restaurerVies();
		GetComponent<Animator>().SetBool("ouvert", true);
		FindObjectOfType<couloir_camera>().augmenterVitesse(ajoutVitesse);
		GetComponent<AudioSource>().Play();
	}
}
