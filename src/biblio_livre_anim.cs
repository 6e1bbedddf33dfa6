/*
 * Bobs the object up and down around its starting y. The offset spans ±hauteurMax/2, which is ±0.1
 * with the defaults.
 */
using UnityEngine;

public class biblio_livre_anim : MonoBehaviour {
	private float y;

	[SerializeField] private bool animerLivre = true;
	[SerializeField] private float hauteurMax = 0.2f;
	[SerializeField] private float vitesseAnimation = 0.25f;

	private void Awake() {
		y = transform.position.y;
	}

	private void Update() {
		if (animerLivre) {
			var anim = y + Mathf.PingPong(Time.time * vitesseAnimation, hauteurMax) - hauteurMax / 2;
			transform.position = new Vector3(transform.position.x, anim, transform.position.z);
		}
	}
}
