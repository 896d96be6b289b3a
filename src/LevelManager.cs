/*
 * Runs a mission scene. Start resets the shared static counters and completion flags, fades the
 * screen and freezes play behind the first objective panel. Each frame refreshes the HUD and both
 * result menus from public static counters, which this class resets but never increases, and from
 * Variables.playerMoneyGained. When kills reach randomEnimes, scenes named Mission4 and Mission8
 * win directly; others open a second objective, whose static completion flag also leads to the win
 * menu. Winning raises the LevelPassed record and shows a video ad. The button handlers set
 * Time.timeScale back to 1 before leaving, reloading or resuming.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LevelManager : MonoBehaviour
{

    /// <summary>
    /// Statics outlive a scene reload, so Start resets paused, EnimesToKill, HeadShots and
    /// isAllEnemyKilled on every level start.
    /// </summary>
    public static bool paused = false;
    /// <summary>
    /// EnimesToKill counts kills made so far, not enemies left; Update shows it as kills /
    /// randomEnimes.
    /// </summary>
    public static int EnimesToKill;
    public static int HeadShots;
    public static int moneyGainedText;

    /// <summary>
    /// The kill target for this scene; reaching it ends the first objective.
    /// </summary>
    public int randomEnimes;
    public string UrlToShare;

    public GameObject InventoryPanal;

    public Image fadeOutImage;
    public Image fadeInImage;

    public GameObject FadeInImage;
    public GameObject OutOfTime;


    public Text EnimiesText;
    public Text TimeText;

    public Text EnimiesKilledLoseMenuText;
    public Text TimeLoseMenuText;
    public Text HeadShotLoseMenuText;
    public Text LevelNameLoseMenuText;
    public Text MoneyGainedTextLoseMenu;



    public Text EnimiesKilledWonMenuText;
    public Text TimeWonMenuText;
    public Text HeadShotWonMenuText;
    public Text LevelNameWonMenuText;
    public Text MoneyGainedTextWonMenu;

    public Text EnemyKilled_PopUpText;

    public GameObject PauseMenu;
    public GameObject LoseMenu;
    public GameObject WonMenu;
    public GameObject SettingPanal;
    public GameObject[] EnemySpawner;
 

    public GameObject EnemyKilled_PopUp;
    /// <summary>
    /// The static copies are set from the inspector fields in Start, so they point at the objects
    /// of the most recently started LevelManager.
    /// </summary>
    public static GameObject EnemyKilled_PopUp1;

    public float time;
    public GameObject HeadShotPopUP;
    public static GameObject HeadShotPopUP1;
    public static GameObject LoseMenu1;
    public static LevelManager instance;
    /// <summary>
    /// Both are read once in Start, and the win coroutine compares them to decide whether to raise
    /// LevelPassed.
    /// </summary>
    private int sceneIndex;
    private int levelPassed;

    public Toggle objective1Toggle;
    public Text objective1Text;

    

    public Toggle objective2Toggle;
    public Text objective2Text;

    public Toggle objective3Toggle;
    public Text objective3Text;



    public static bool isAllEnemyKilled;
    public Button Objective2Button;

    public GameObject Objective1Panal;
    public GameObject Objective2Panal;
    public GameObject Objective2Collider;
    public GameObject objectivePanalAudio;
    /// <summary>
    /// GotItButtonPress activates indexes 0 to 3 directly, so this array needs at least four
    /// entries.
    /// </summary>
    public GameObject[] uiTohide;
    public GameObject soundeffect1;
    public GameObject soundeffect2;

    /// <summary>
    /// oneTime makes the fade and win coroutine start once, and secTime does the same for the
    /// kill-target branch; Start sets both to true.
    /// </summary>
    public bool oneTime;
    public bool secTime;

    public string currentScene;
 
    // Start is called before the first frame update

    void Start()
    {


        oneTime = true;
        secTime = true;


        isAllEnemyKilled = false;
        // These flags are static fields of other classes and would otherwise still be true after a
        // reload.
        Objective2Collision_script.Objective2Complete1 = false;
        ObjEndCollision_Script.ObjEndComplete1 = false;


        sceneIndex = SceneManager.GetActiveScene().buildIndex; //current scene level this
        // GetInt returns 0 when the key has never been written, so any scene with a positive build
        // index can raise it.
        levelPassed = PlayerPrefs.GetInt("LevelPassed");



        SavedVariables.Load();

        LoseMenu1 = LoseMenu;
        EnemyKilled_PopUp1 = EnemyKilled_PopUp;
        HeadShotPopUP1 = HeadShotPopUP;


        paused = false;


        EnimesToKill = 0;
        HeadShots = 0;

        // fadeOutImage fades over 1.8 s while the objective panel waits 1.9 s, so the panel
        // appears just after the fade. fadeInImage starts fully transparent so FadeIn can raise it
        // later.
        FadeOut();
        StartCoroutine(waittoshowObjective1Panal());
        fadeInImage.canvasRenderer.SetAlpha(0);



    }

    private void FadeOut()
    {
        fadeOutImage.CrossFadeAlpha(0.0f, 1.8f, false);
    }

    /// <summary>
    /// Closes whichever objective panel is open and restores time frozen by the panel coroutines.
    /// </summary>
    public void GotItButtonPress()
    {
        objectivePanalAudio.gameObject.SetActive(false);
        Objective1Panal.gameObject.SetActive(false);
        Objective2Panal.gameObject.SetActive(false);
        Time.timeScale = 1.0f;

        uiTohide[0].gameObject.SetActive(true);
        uiTohide[1].gameObject.SetActive(true);
        uiTohide[2].gameObject.SetActive(true);
        uiTohide[3].gameObject.SetActive(true);


    }



    // Update is called once per frame
    void Update()
    {




        // time is shown as minutes and whole, two-digit seconds. For example, 125.4 shows as 2:05
        // and 59.6 as 0:59.
        string minutes = ((int)time / 60).ToString();
        string seconds = ((int)time % 60).ToString("00");


        EnemyKilled_PopUpText.text = "Kill +" +moneyGainedText;
        MoneyGainedTextLoseMenu.text = "" + Variables.playerMoneyGained;
        MoneyGainedTextWonMenu.text = "" + Variables.playerMoneyGained;




        SavedVariables.SaveVariables();

        EnimiesKilledLoseMenuText.text = "" + EnimesToKill;
        EnimiesKilledWonMenuText.text = "" + EnimesToKill;

        TimeLoseMenuText.text = "" + minutes + ":" + seconds;
        TimeWonMenuText.text = "" + minutes + ":" + seconds;

        HeadShotLoseMenuText.text ="" + HeadShots;
        HeadShotWonMenuText.text = "" + HeadShots;

        LevelNameLoseMenuText.text ="" + MadLevelManager.MadLevel.currentLevelName;
        LevelNameWonMenuText.text ="" + MadLevelManager.MadLevel.currentLevelName;

        // For example, 3 kills with a target of 10 shows "3 / 10".
        EnimiesText.text = EnimesToKill + " / " + randomEnimes;
        TimeText.text = minutes + ":" + seconds;
               

        // The flag stays true once set, so oneTime keeps this branch from starting the win
        // sequence again on later frames.
        if (Objective2Collision_script.Objective2Complete1 && oneTime)
        {
            FadeIn();
            oneTime = false;

            StartCoroutine(Co_waitToShowWonMenu());
        
        }



        ///Objective 1 End here, start Objective -2 here



        if (EnimesToKill >= randomEnimes && secTime)
        {
            // Cleared first so this branch runs once, even though the kill count stays at or above
            // the target.
            secTime = false;
            isAllEnemyKilled = true;

            currentScene = SceneManager.GetActiveScene().name;

            // These two scenes have no second objective, so meeting the kill target wins directly
            // unless the win sequence has already started.
            if (currentScene =="Mission4" || currentScene =="Mission8")
            {
                if (oneTime)
                {
                    FadeIn();
                    oneTime = false;

                    StartCoroutine(Co_waitToShowWonMenu());
                }

            }
            else
            {
                // For all other scenes the second objective opens: its panel freezes time after
                // 1.5 s, and its collider and button become active.
                StartCoroutine(waittoshowObjective2Panal());

                Objective2Collider.gameObject.SetActive(true);
                Objective2Button.interactable = true;
            }

        }

       

        // Objective - 02 end here

       

    }

 


    IEnumerator waittoshowObjective1Panal()
    {
        // WaitForSeconds runs on scaled time, so the wait advances only while timeScale is above
        // 0. Setting it to 0 then holds play until GotItButtonPress sets it back to 1.
        yield return new WaitForSeconds(1.9f);

        objectivePanalAudio.gameObject.SetActive(true);
        Objective1Panal.gameObject.SetActive(true);
        Time.timeScale = 0;
    }


    IEnumerator waittoshowObjective2Panal()
    {
        yield return new WaitForSeconds(1.5f);

        objectivePanalAudio.gameObject.SetActive(true);
        Objective2Panal.gameObject.SetActive(true);
        Time.timeScale = 0;
    }




    /// <summary>
    /// The 1 s wait matches FadeIn's 1 s fade to opaque. The coroutine then hides the fade image
    /// and both sound objects and shows the won menu.
    /// </summary>
    IEnumerator Co_waitToShowWonMenu()
    {

        yield return new WaitForSeconds(1.0f);

        FadeInImage.gameObject.SetActive(false);

        soundeffect1.gameObject.SetActive(false);
        soundeffect2.gameObject.SetActive(false);
        WonMenu.gameObject.SetActive(true);

        // The record only grows. A stored 5 with this scene at index 3 stays 5; with this scene at
        // index 6 it becomes 6.
        if (levelPassed < sceneIndex)
        {
            PlayerPrefs.SetInt("LevelPassed", sceneIndex);
        }

        UnityAdManager.showUnityVideoAd();


        // paused is toggled, not set. From the false that Start leaves, this freezes time; if it
        // were already true, it would flip to false and time would keep running.
        paused = !paused;
        if (paused)
        {
            Time.timeScale = 0;
        }

    }


    void FadeIn()
    {
        // Uses scaled time (ignoreTimeScale false), so the fade stalls while timeScale is 0.
        fadeInImage.CrossFadeAlpha(1.0f, 1.0f, false);

    }



    /// <summary>
    /// Both this method and ContinueButtonPressed load MainMenu through LO_LoadingScreen, reset
    /// playerMoneyGained to 0 and save.
    /// </summary>
    public void menuButtonPressed()
    {
        Time.timeScale = 1;
        LO_LoadingScreen.LoadScene("MainMenu");
        Variables.playerMoneyGained = 0;

        SavedVariables.SaveVariables();
    }

    /// <summary>
    /// Only sets LO_LoadingScreen's static prefabName.
    /// </summary>
    public void SetStyle(string prefabToLoad)
    {
        LO_LoadingScreen.prefabName = prefabToLoad;
    }

    public void ContinueButtonPressed()
    {
        Time.timeScale = 1;
        LO_LoadingScreen.LoadScene("MainMenu");
        Variables.playerMoneyGained = 0;

        SavedVariables.SaveVariables();
    }





    public void RetryButtonPressed()
    {
        // timeScale is reset first, otherwise retrying from a frozen screen reloads the scene
        // frozen. The current scene is reloaded straight away; the money reset and save run in the
        // same call.
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        Variables.playerMoneyGained = 0;

        SavedVariables.SaveVariables();

    }

    /// <summary>
    /// Time freezes while the inventory is open; CanalButtonPressed undoes both changes.
    /// </summary>
    public void InventoryButtonPressed()
    {
        InventoryPanal.gameObject.SetActive(true);
        Time.timeScale = 0;


    }

    /// <summary>
    /// Time resumes in the same call, which lets the coroutine's scaled 0.1 s wait finish before
    /// the panel hides.
    /// </summary>
    public void CanalButtonPressed()
    {
        StartCoroutine(Co_CanalButtonPressed());
        Time.timeScale = 1;

    }

    IEnumerator Co_CanalButtonPressed()
    {
        yield return new WaitForSeconds(0.1f);

        InventoryPanal.gameObject.SetActive(false);
    }


    public void PauseButtonClicked()
    {
        PauseMenu.gameObject.SetActive(true);
        Time.timeScale = 0;

    }

    /// <summary>
    /// Like CanalButtonPressed, time is set to 1 at once so the delayed hide of the pause menu can
    /// run.
    /// </summary>
    public void ResumeButtonPressed()
    {
        StartCoroutine(Co_ResumeButtonPressed());
        Time.timeScale = 1;

    }

    IEnumerator Co_ResumeButtonPressed()
    {
        yield return new WaitForSeconds(0.1f);

        PauseMenu.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the PlayerPrefs Endcollider value, resets and saves the run's money, and reloads the
    /// active scene 0.1 s later. That wait can end only because timeScale is set to 1 here.
    /// </summary>
    public void RestartButtonPressed()
    {

        PlayerPrefs.SetInt("Endcollider", 0);
        StartCoroutine(Co_RestartButtonPressed());
        Variables.playerMoneyGained = 0;

        SavedVariables.SaveVariables();
        Time.timeScale = 1;


    }

    IEnumerator Co_RestartButtonPressed()
    {
        yield return new WaitForSeconds(0.1f);

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void SettingButtonPressed()
    {
        StartCoroutine(Co_SettingButtonPressed());

    }

    /// <summary>
    /// timeScale is set to 1 only so the 0.1 s wait can pass, then back to 0 before the pause menu
    /// is swapped for the settings panel.
    /// </summary>
    IEnumerator Co_SettingButtonPressed()
    {
        Time.timeScale = 1;
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 0;
        SettingPanal.gameObject.SetActive(true);
        PauseMenu.gameObject.SetActive(false);
    }

    public void SettingBackButtonPressed()
    {
        StartCoroutine(Co_SettingBackButtonPressed());
    }

    /// <summary>
    /// The same unfreeze, wait and refreeze as the settings coroutine, but it swaps the panels
    /// back.
    /// </summary>
    IEnumerator Co_SettingBackButtonPressed()
    {
        Time.timeScale = 1;
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 0;
        SettingPanal.gameObject.SetActive(false);
        PauseMenu.gameObject.SetActive(true);
    }


    /// <summary>
    /// Time is set to 1 before the coroutine starts, so its 0.1 s wait can finish and MainMenu
    /// loads.
    /// </summary>
    public void MainMenuButtonPressed()
    {
        Time.timeScale = 1;
        StartCoroutine(Co_MainMenuButtonPressed());
        Variables.playerMoneyGained = 0;

        SavedVariables.SaveVariables();
    }

    IEnumerator Co_MainMenuButtonPressed()
    {
        yield return new WaitForSeconds(0.1f);

        LO_LoadingScreen.LoadScene("MainMenu");
    }

}
