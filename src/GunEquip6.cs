/*
 * Unlocks the gun button in Start when IsGunSold6, the key BuyGun6.buyGun sets to 1, has that
 * value.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunEquip6 : MonoBehaviour
{
    public GameObject LockImage;
    public GameObject EquipedText;

    public Button GunButton;
    public int IsGunEquiped;
    // Start is called before the first frame update
    void Start()
    {
        IsGunEquiped = PlayerPrefs.GetInt("IsGunSold6");
        // Otherwise, including a missing key read as 0, the lock stays shown and the button
        // disabled. ShowEquipedText only turns the label on.
        if (IsGunEquiped == 1)
        {
            LockImage.gameObject.SetActive(false);
            GunButton.interactable = true;
        }
        else
        {
            LockImage.gameObject.SetActive(true);
            GunButton.interactable = false;
        }

    }

    

    public void ShowEquipedText()
    {
     

        EquipedText.gameObject.SetActive(true);

        
    }
}
