/*
 * Turns the popup panel on when the component starts and off again through WaitndDestroy, which
 * waits destroyTime seconds (5 by default) of scaled time. Update also starts that coroutine every
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class EnemyKilled_ScorePopup : MonoBehaviour
{
    
    public GameObject popUPpanal;
    private Vector3 startpoint;
    public float destroyTime = 5f;
    public int speed = 90;
    
   
    void Start()
    {
        popUPpanal.gameObject.SetActive(true);
        StartCoroutine(WaitndDestroy());
    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(WaitndDestroy());

    }


    IEnumerator WaitndDestroy()
    {
        yield return new WaitForSeconds(destroyTime);
        popUPpanal.gameObject.SetActive(false);
    }

}
