using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public class transition : MonoBehaviour
{

    [SerializeField] private string sceneSuivante;
    
    public VideoPlayer videoPlayer;

    [Header ("Vidéos")]
    public VideoClip videoOccitan;
    public VideoClip videoOccitanFr;
    public VideoClip videoFr;
    
    [Header ("Son vidéos")]
    [Range(0,1)][SerializeField] private float sonOccitan = 1f;
    [Range(0,1)][SerializeField] private float sonFrancais = 1f;
    
    private bool videoLance;
    private bool videoDemandee;
    
    // Update is called once per frame
    void Update()
    {
        
        // videoLance turns true only 2 s after playback starts, so the frames before it starts are
        // not mistaken for the video's end.
        if(!videoPlayer.isPlaying && videoLance == true){//changement de scene
            if(FindObjectOfType<game_data>() != null){
                FindObjectOfType<game_data>().chargerNiveau(sceneSuivante);
            }else{
                print("game_data non trouvé, chargement par défaut");
                UnityEngine.SceneManagement.SceneManager.LoadScene(sceneSuivante);
            }
        }else if(!videoPlayer.isPlaying && !videoDemandee){ //chargement de la vidéo en fonction de la langue et de l'audio
            videoDemandee = true;
            game_data gameData = FindObjectOfType<game_data>();
            // Without game_data, the clip set in the inspector plays.
            if(gameData == null){
                print("game_data non trouvé, lancement de la vidéo par défaut");
                StartCoroutine(attenteLancement());
            }else{

                // If getLang is true the video is Occitan and getSt chooses its clip. Otherwise
                // the French clip plays.
                if(gameData.getLang()){ // occitan ou francais en vidéo
                    if(gameData.getSt()){//sous titrage
                        videoPlayer.clip = videoOccitan;
                    }else{
                        videoPlayer.clip = videoOccitanFr;
                    }
                    // This needs an AudioSource on the VideoPlayer's object.
                    videoPlayer.gameObject.GetComponent<AudioSource>().volume=sonOccitan;
                }else{
                    videoPlayer.clip = videoFr;
                    videoPlayer.gameObject.GetComponent<AudioSource>().volume = sonFrancais;
                }
                StartCoroutine(attenteLancement());
            }   
            videoPlayer.Play();
        }

    }

    private IEnumerator attenteLancement(){
        while(!videoPlayer.isPlaying){
            yield return null;
        }
        yield return new WaitForSeconds(2);
        videoLance = true;
    }
}
