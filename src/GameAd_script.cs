/*
 * Shows a promotional panel half a second after start. The close button hides it, and the game
 * button opens GameUrl with Application.OpenURL and then hides it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class GameAd_script : MonoBehaviour
{
    public GameObject adpanal;
    public string GameUrl;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(waittoshowad()); 
        
    }

    IEnumerator waittoshowad()
    {
        // WaitForSeconds uses scaled time, so the panel does not appear while Time.timeScale is 0.
        yield return new WaitForSeconds(0.5f); 

        adpanal.gameObject.SetActive(true);
    }

    public void closeButtonPress()
    {
        adpanal.gameObject.SetActive(false); 
    }

    public void GameButtonPress()
    {
        Application.OpenURL(GameUrl);
        adpanal.gameObject.SetActive(false);


    }


    
   
}
