using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ship part pickup linked to its slot in the HUD.
/// </summary>
public class foret_vaisseau : MonoBehaviour
{
    //Récupérer le sprite de la pièce attendue pour activer son affichage en cas de contact
    public Image pieceHUD;

    private void Awake()
	{
		// A missing HUD link fails at load rather than at pickup.
		if (pieceHUD == null)
		{
			throw new MissingReferenceException("Piece du HUD manquant pour " + gameObject.name);
		}
	}

    // Permet l'affichage de la pièce dans le mixeur
	public void activerPiece()
	{
		// White removes the tint, showing the piece as collected.
		pieceHUD.color = Color.white;
	}
}
