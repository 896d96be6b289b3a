/*
 * Unlocks the gun button when the PlayerPrefs key IsGunSold1 is 1 and hides its lock image.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunEquip1 : MonoBehaviour
{
    public GameObject LockImage;
    public GameObject EquipedText;

    public Button GunButton;
    public int IsGunEquiped;
    // Start is called before the first frame update
    void Start()
    {
        IsGunEquiped = PlayerPrefs.GetInt("IsGunSold1");
        // Any other value, including the 0 returned for a missing key, shows the lock and makes
        // the button non-interactable. ShowEquipedText only activates the equipped label.
        if(IsGunEquiped == 1)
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
