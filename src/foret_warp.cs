using UnityEngine;

/// <summary>
/// Warp zone: destination and the camera bounds that apply after teleporting.
/// </summary>
public class foret_warp : MonoBehaviour
{
    // Coordonnées du lieu de téléportation
	[Header("Zone bonus")]
	public Transform lieuTeleportation;

    // Coordonnées des écrans si l'on teleoporte une autre région au delà de l'écran visible dans les caméras environnantes
	[Header("Limite camera")]
	public float minX;
    /// <summary>
    /// Copied into the forest camera's minX/maxX after the teleport.
    /// </summary>
    public float maxX;
	
	public void demarrerAnimation()
	{
		GetComponent<Animator>().SetTrigger("warp");
	}
}
