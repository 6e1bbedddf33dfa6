/*
 * Bounce mushroom: foret_gameplay calls both methods when the player lands on it falling fast
 * enough.
 */
using UnityEngine;

public class foret_champi_rebond : MonoBehaviour
{
	/// <summary>
	/// Applied as an upward impulse after the player's vertical velocity is reset to zero.
	/// </summary>
	[SerializeField]
	private float forceRebond = 300f;

	public void activerAnimRebond()
	{
		GetComponent<Animator>().SetTrigger("wiro");
		GetComponent<AudioSource>().Play();
	}

	public float getForceRebond()
	{
		return forceRebond;
	}
}
