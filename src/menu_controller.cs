/*
 * Runs the main menu: each frame it fades the full-screen imageFondu out while afficherFondu is
 * false, and fades it in once a launch sets that flag, then loads the next scene after a fixed
 * wait; the Pause button quits. peutJouer is set by afficherBoutonJouer and polled by
 * menu_controller_text buttons to decide whether the play button shows and works.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class menu_controller : MonoBehaviour
{
    private bool peutJouer;
    [Header("Fondu noir")]
    public Image imageFondu;
    private bool afficherFondu;
    [SerializeField] private string intro = "generique_intro";
    [SerializeField] private float vitesseFondu = 1;

    // Update is called once per frame
    void Update()
    {
        Color couleurFondu = imageFondu.color;
        if(couleurFondu.a > 0 && afficherFondu == false){
            couleurFondu.a -= vitesseFondu * Time.deltaTime;
            imageFondu.color = couleurFondu;
        }
        if(afficherFondu == true){
            couleurFondu.a += vitesseFondu * Time.deltaTime;
            imageFondu.color = couleurFondu;
        }

        if(Input.GetButtonDown("Pause")){
            Application.Quit();
        }
    }
    public void lancerJeu(){
       StartCoroutine(sceneSuivante());
    }
    public void afficherBoutonJouer(){
        peutJouer = true;
    }
    public bool peutAfficherJouer(){
        return peutJouer;
    }
    public void lancerKaraoke(){
        StartCoroutine(karaoke());
    }
    private IEnumerator sceneSuivante(){
        afficherFondu = true;
        // With vitesseFondu at 1 this waits 255 / 120 = 2.125 s before loading, and Update keeps
        // fading in during the wait.
        yield return new WaitForSeconds(255 / (vitesseFondu * 60 * 2));
        SceneManager.LoadScene(intro);
    }
    private IEnumerator karaoke(){
        afficherFondu = true;
        yield return new WaitForSeconds(255 / (vitesseFondu * 60 * 2));
        SceneManager.LoadScene("karaoke");
    }
}
