/*
 * On wake, fires one of two Animator triggers at random: anim1 for 0, anim4 for 1 or 2.
 */
using UnityEngine;

public class animation_chargement : MonoBehaviour {

	private void Awake() {
		switch (Random.Range(0, 3)) {
			case 0:
				GetComponent<Animator>().SetTrigger("anim1");
				break;
			default:
				GetComponent<Animator>().SetTrigger("anim4");
				break;
		}
	}
}
