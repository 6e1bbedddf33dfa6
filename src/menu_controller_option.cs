/*
 * Handles a pause-menu button: hovering swaps its image between couleurSurvol and couleurDefaut,
 * and a click calls the scene's UI_pause according to which inspector flag is set, or quits on
 * confirmed quit. The confirmation steps for menu and quit are shown and hidden through UI_pause.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class menu_controller_option : MonoBehaviour,IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public Image image; //image du bouton actuel
    [SerializeField] private bool choixRecommencer,choixMenu,choixQuitter;
    [SerializeField] private bool choixConfirmerMenu,choixAnnulerMenu;
    [SerializeField] private bool choixConfirmerQuitter, choixAnnulerQuitter;
    [Header("Choix effet")]
    [SerializeField] private bool choixReprendre = true;
    public Color couleurDefaut = Color.white;
    public Color couleurSurvol = Color.magenta;
    public void OnPointerEnter(PointerEventData eventData){
        image.color = couleurSurvol;
    }
    public void OnPointerExit(PointerEventData eventData){
        image.color = couleurDefaut;
    }

    public void OnPointerClick(PointerEventData eventData){
        image.color = couleurDefaut;
        // Flags are tested in this order and only the first true one acts; UI_pause is looked up
        // again on every click.
        if(choixReprendre){
            FindObjectOfType<UI_pause>().reprendreJeu();
        }else if(choixRecommencer){
            FindObjectOfType<UI_pause>().recommencer();
        }else if(choixMenu){
            FindObjectOfType<UI_pause>().afficherConfirmationMenu(true);
        }else if(choixQuitter){
            FindObjectOfType<UI_pause>().afficherConfirmationQuitter(true);
        }else if(choixConfirmerMenu){
            FindObjectOfType<UI_pause>().afficherMenu();
        }else if(choixAnnulerMenu){
            FindObjectOfType<UI_pause>().afficherConfirmationMenu(false);
        }else if(choixConfirmerQuitter){
            Application.Quit();
        }else if(choixAnnulerQuitter){
            FindObjectOfType<UI_pause>().afficherConfirmationQuitter(false);
        }
    }
}
