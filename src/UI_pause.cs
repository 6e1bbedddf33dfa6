/*
 * Runs the pause screen. Each frame it shows one of three panels, chosen by two confirmation
 * flags, and swaps the controls image between two sprites on a real-time cycle. The buttons call
 * the public methods, which set those flags, resume, restart, load the main menu or quit. Resume
 * and restart look for a gameplay component in a fixed order (corridor, library, forest) and throw
 * MissingComponentException if none is in the scene. SetActive(false) clears both flags, so the
 * next time the menu opens it shows the general panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_pause : MonoBehaviour {
	private bool confirmationQuitter;
	private bool confirmationMenu;

	[Header("Parties de menu")]
	public GameObject partieGenerale;

	public GameObject partieMenu;
	public GameObject partieQuitter;

	[Header("Contenu contrôles")]
	public Image contenuTouches;

	public Sprite zqsd;
	public Sprite fleches;

	/// <summary>
	/// Exactly one panel is active each frame. The quit confirmation wins over the menu
	/// confirmation if both flags are set.
	/// </summary>
	private void Update () {
		if (confirmationQuitter){
			partieGenerale.SetActive(false);
			partieMenu.SetActive(false);
			partieQuitter.SetActive(true);
		}
		else if (confirmationMenu){
			partieGenerale.SetActive(false);
			partieMenu.SetActive(true);
			partieQuitter.SetActive(false);
		}
		else {
			partieGenerale.SetActive(true);
			partieMenu.SetActive(false);
			partieQuitter.SetActive(false);
		}
		
		// The cycle uses real time, so it keeps running while timeScale is 0. PingPong climbs 0→4
		// and back, so zqsd shows for t in [0,2], arrows for [2,6], zqsd for [6,10], and so on.
		if (Mathf.PingPong(Time.realtimeSinceStartup, 4) <= 2) contenuTouches.sprite = zqsd;
		else contenuTouches.sprite = fleches;
	}


	/// <summary>
	/// Hiding the menu resets both confirmations. Showing it again leaves them as they were.
	/// </summary>
	public void SetActive(bool active) {
		gameObject.SetActive(active);
		if (!active) {
			confirmationQuitter = false;
			confirmationMenu = false;
		}
	}

	/// <summary>
	/// Resuming is delegated to the level's own gameplay script, because that script's pause flag
	/// is what drives timeScale.
	/// </summary>
	public void reprendreJeu()
	{
		if (FindObjectOfType<couloir_gameplay>() != null)
			FindObjectOfType<couloir_gameplay>().mettreEnPause(false);
		else if (FindObjectOfType<biblio_gameplay>() != null)
			FindObjectOfType<biblio_gameplay>().mettreEnPause(false);
		else if (FindObjectOfType<foret_gameplay>() != null)
			FindObjectOfType<foret_gameplay>().mettreEnPause(false);
		else throw new  MissingComponentException("Objet gameplay non trouvé/implémenté dans " + this.name);
	}

	public void afficherConfirmationQuitter(bool value)
	{
		confirmationQuitter = value;
	}
	
	public void afficherConfirmationMenu(bool value)
	{
		confirmationMenu = value;
	}
	
	public void afficherMenu()
	{
		// Pause sets timeScale to 0, and that value carries over into the next scene, so it is
		// reset first. The level also leaves pause, or its LateUpdate would set 0 again before the
		// load.
		reprendreJeu();
		Time.timeScale = 1;
		SceneManager.LoadScene("main_menu");
	}
	
	/// <summary>
	/// Restarting is delegated to the level script the same way, in the same search order.
	/// </summary>
	public void recommencer()
	{
		if (FindObjectOfType<couloir_gameplay>() != null)
			FindObjectOfType<couloir_gameplay>().recommencerNiveau();
		else if (FindObjectOfType<biblio_gameplay>() != null)
			FindObjectOfType<biblio_gameplay>().recommencerNiveau();
		else if (FindObjectOfType<foret_gameplay>() != null)
			FindObjectOfType<foret_gameplay>().recommencerNiveau();
		else throw new  MissingComponentException("Objet gameplay non trouvé/implémenté dans " + this.name);
	}


	public void quitterJeu()
	{
		Application.Quit();
	}
}
