using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Settings and scene loader kept across scenes.
/// </summary>
public class game_data : MonoBehaviour
{
	//Choix entre les sons (occitan ou français)
    [Header("Choix langue")]
	[SerializeField]
	private bool lang_occitan = true;
	[Header("Sous-titres en occitan ?")]
	[SerializeField]
	private bool st_occitan = true;

    //Délai pour attendre avant de changer de scène (chargement)
	[Header("Ecran de chargement")]
	[SerializeField]
	private float attenteMin = 0.20f;

    //Conserve cet objet d'une scène à l'autre
    private void Awake()
	{
		// The loading coroutine runs on this object, so it must survive the switch to "chargement"
		// or the load would stop.
		DontDestroyOnLoad(gameObject);
	}

	public bool getLang()
	{
		return lang_occitan;
	}

	public bool getSt()
	{
		return st_occitan;
	}

	public void setParam(bool lang, bool st)
	{
		lang_occitan = lang;
		st_occitan = st;
	}
        
    // Chargement de la scène via l'écran de chargement
	public void chargerNiveau(string niveau)
	{
		StartCoroutine(changerDeNiveau(niveau));    
	}

	/// <summary>
	/// The loading screen shows for at least attenteMin (0.2 s by default), plus the async load
	/// time.
	/// </summary>
	public IEnumerator changerDeNiveau(string niveau)
	{
		// LoadScene takes effect on the next frame, so the loading screen appears before the wait
		// begins.
		SceneManager.LoadScene("chargement"); 
		yield return new WaitForSeconds(attenteMin); //interval minimum permettant l'affichage de la scène chargement
		AsyncOperation async = SceneManager.LoadSceneAsync(niveau); //Changement de scène en asynchrone
		while (!async.isDone) //fait attendre le chargement tant que la scène n'est pas entièrement chargée
		{
			yield return null;
		}
	}
}
