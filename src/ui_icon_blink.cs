/*
 * Blinks the attached Image while activated, hiding it once timer reaches tempsClignotement and
 * showing it again at twice that.
 */
using UnityEngine;
using UnityEngine.UI;
public class ui_icon_blink : MonoBehaviour
{

    private bool activated;
    private float timer;

    [SerializeField] private float tempsClignotement = 2f;

    // Update is called once per frame
    void Update()
    {
        if(activated){
            timer += Time.deltaTime;
            // With the default 2 s, the icon shows for 2 s then hides for 2 s.
            if(timer >= tempsClignotement){
                Color couleur = gameObject.GetComponent<Image>().color;
                couleur.a = 0;
                gameObject.GetComponent<Image>().color = couleur;
            }
            if(timer >= 2 * tempsClignotement){
                Color couleur = gameObject.GetComponent<Image>().color;
                couleur.a = 255;
                gameObject.GetComponent<Image>().color = couleur;
                timer = 0;
            }
        } else {
            // The alpha is forced back every frame but timer is kept, so activate(true) resumes
            // mid-cycle.
            Color couleur = gameObject.GetComponent<Image>().color;
            couleur.a = 255;
            gameObject.GetComponent<Image>().color = couleur;
        }
    }
    public void activate(bool active){
        activated = active;
    }
}
