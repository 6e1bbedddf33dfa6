using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Forest camera: follows the player within minX..maxX and drives the black fade and music
/// fade-out.
/// </summary>
public class foret_camera : MonoBehaviour
{
	[Header("Paramètres caméra")]
	//Caméra horizontale uniquement si true
	[SerializeField]
	private bool horizontalUniquement;
	public Transform joueurPos;
	public float minX;
	public float maxX;

	[Header("Fondu noir")]
	public Image imageFondu;
	private bool afficherFondu;
	private bool baisserSon;

	[SerializeField]
	private float vitesseFondu = 1f;

    private void Update()
	{
        // permet de disparaître le fondu noir
		Color tmp = imageFondu.color;
		// The fade clears only while no fade-out is requested, which gives the fade-in at scene
		// start.
		if(tmp.a > 0 && !afficherFondu)
		{
			tmp.a -= vitesseFondu * Time.deltaTime;
			imageFondu.color = tmp;
		}

        // Fondu en cas de game over et réduction du son
		if (afficherFondu)
		{
			tmp.a += vitesseFondu * Time.deltaTime;
			imageFondu.color = tmp;
		}
		if (baisserSon)
		{
			// Once requested, the volume only goes down. Nothing here raises it again.
			GetComponent<AudioSource>().volume -= Time.deltaTime / 2f;
		}

        // comportement caméra horizontale uniquement
		if (horizontalUniquement)
        {
			// With a Lerp factor of 0.02, the camera closes 2% of the gap each frame. The y value
			// is kept as is.
			transform.position = Vector3.Lerp(transform.position, new Vector3(joueurPos.position.x, transform.position.y, transform.position.z), Time.fixedDeltaTime);
			transform.position = new Vector3(Mathf.Clamp(transform.position.x, minX, maxX), transform.position.y, transform.position.z);
		}
        // Caméra horizontale + verticale
        else
        {
			transform.position = Vector3.Lerp(transform.position, new Vector3(joueurPos.position.x, joueurPos.position.y, transform.position.z), Time.fixedDeltaTime);
			// Only x is clamped. Vertical following has no bounds.
			transform.position = new Vector3(Mathf.Clamp(transform.position.x, minX, maxX), transform.position.y, transform.position.z);
		}
	}

    // Getter pour attendre le bon laps de temps en cas de recommencement
    public float getAttente()
	{
		// Example: vitesseFondu 1 gives 255 / 120 = 2.125 s of waiting.
		return (255f / (vitesseFondu * 60 * 2f));
	}

	// Appel du fondu depuis le gameplay
	public void activerFondu()
	{
		// Nothing in this class clears these flags. The fade stays until the next scene loads.
		afficherFondu = true;
		baisserSon = true;
	}
}
