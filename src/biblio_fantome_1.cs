using UnityEngine;

/// <summary>
/// Moves a ghost between randomly chosen beacons while the player isn't paused. It moves up to
/// vitesse units per frame and picks a new beacon once within 0.5 units.
/// </summary>
public class biblio_fantome_1 : MonoBehaviour {
	public biblio_gameplay joueur;
	[Header("Positions")] public Transform[] balises;
	private int destination;
	[Header("Vitesse")] [SerializeField] private float vitesse = 2;

	private void Update() {
		if (!joueur.getEnPause()) {
			if (Vector2.Distance(transform.position, balises[destination].position) <= 0.5f)
				destination = Random.Range(0, balises.Length);
			transform.position = Vector2.MoveTowards(transform.position, balises[destination].position,
				vitesse);
		}
	}
}
