/*
 * Drives the title-menu text buttons: language buttons pass a pair of flags to game_data through
 * setParam, mark themselves selected among autres and enable play on menu_controller. The play
 * button stays invisible until then and afterwards starts the game, while the sing button starts
 * the karaoke scene. Colours follow hover, selection and play availability.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class menu_controller_text : MonoBehaviour,IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    [Header("Choix texte")]
    [SerializeField] private bool choixFr = true;
    public Image image; //image du bouton actuel
    public Color couleurChoix;
    public Color couleurSurvol;
    [SerializeField] private bool choixOcc, choixOccFr;
    [SerializeField] private bool jouer, chanter;

    private bool selected;
    [Header("Autres images")]
    public menu_controller_text[] autres;

    // Update is called once per frame
    void LateUpdate()
    {
        // LateUpdate runs after the frame's pointer events, so a hover colour on the hidden play
        // button is replaced with full transparency; once play is allowed, black is set only while
        // still transparent, leaving hover colours alone.
        if(jouer && !FindObjectOfType<menu_controller>().peutAfficherJouer()){
            image.color = new Color(0,0,0,0);
        }else if(jouer && FindObjectOfType<menu_controller>().peutAfficherJouer() && image.color == new Color(0,0,0,0)){
            image.color = Color.black;
        }
    }

    public void OnPointerEnter(PointerEventData eventData){
        image.color = couleurSurvol;
    }
    public void OnPointerExit(PointerEventData eventData){
        if(selected == false){
            image.color = Color.black;
        }else{
            image.color = couleurChoix;
        }
        
    }

    public void OnPointerClick(PointerEventData eventData){
        // The play button never becomes selected, so its exit colour is always black.
        if(jouer == false){
            // This runs before the own state and colour are set, so this button ends up selected
            // even if it is listed in autres.
            desactiverTous();
            selected = true;
            image.color = couleurChoix;
        }
        if(choixFr){
            FindObjectOfType<game_data>().setParam(false,false);
            FindObjectOfType<menu_controller>().afficherBoutonJouer();
        }else if(choixOcc){
            FindObjectOfType<game_data>().setParam(true,true);
            FindObjectOfType<menu_controller>().afficherBoutonJouer();
        }else if(choixOccFr){
            FindObjectOfType<game_data>().setParam(true,false);
            FindObjectOfType<menu_controller>().afficherBoutonJouer();
        }
        else if(jouer && FindObjectOfType<menu_controller>().peutAfficherJouer()){
            FindObjectOfType<menu_controller>().lancerJeu();
        }else if(chanter){ 
            FindObjectOfType<menu_controller>().lancerKaraoke();
        }
    }

    public void desactiver(){
        selected = false;
        image.color = Color.black;
    }
    public void desactiverTous(){
        foreach(menu_controller_text i in autres){
            i.desactiver();
        }
    }

}
