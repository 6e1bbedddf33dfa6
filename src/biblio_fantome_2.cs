/*
 * Moves a ghost as a pure function of fixedTime: x ping-pongs over [-20,130] and y over [-60,20].
 */
using UnityEngine;

public class biblio_fantome_2 : MonoBehaviour {
	[SerializeField] private float vitesse = 4.0f;

	private void Update() {
		transform.position = new Vector3(
			Mathf.PingPong(Time.fixedTime * vitesse, 150.0f) - 20.0f,
			Mathf.PingPong(Time.fixedTime * vitesse, 80.0f) - 60.0f, transform.position.z);
	}
}
