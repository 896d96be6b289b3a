/*
 * Drives the health-pack button. It is clickable only while Variables.totalHealthPacks is above
 * zero and the player's hitPoints are below 100, and the label shows the pack count. Clicking
 * heals through FPSPlayer.HealPlayer, spends one pack and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthButton_Script : MonoBehaviour
{
    public Button HealthButton;
    public Text RemainingHealthPacks;

    private FPSPlayer FPSPlayerComponent;

    // Start is called before the first frame update
    void Start()
    {
        FPSPlayerComponent = Camera.main.transform.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>();

        if (Variables.totalHealthPacks <= 0)
        {
            HealthButton.interactable = false;
        }
        else
        {
            HealthButton.interactable = true;
        }

    }

    public void Update()
    {
        // The player is found again every frame through the main camera's CameraControl.playerObj,
        // so the reference follows whatever object that field holds.
        FPSPlayerComponent = Camera.main.transform.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>();

        // For example, 2 packs at 100 hit points disables the button, while 2 packs at 40 hit
        // points enables it.
        if (Variables.totalHealthPacks <= 0 || FPSPlayerComponent.hitPoints >= 100f)
        {
            HealthButton.interactable = false;
        }
        else
        {
            HealthButton.interactable = true;
        }

        RemainingHealthPacks.text = "" + Variables.totalHealthPacks;
    }

    public void addhealth()
    {
        FPSPlayerComponent.HealPlayer(100f, false);

        // Nothing here stops the count going below zero; that depends on Update disabling the
        // button at 0 packs.
        Variables.totalHealthPacks--;
        SavedVariables.SaveVariables();

    }


}
