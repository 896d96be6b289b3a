using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// When "IsGunSold2" is 1, this unlocks the button and shows the equipped text at once.
/// </summary>
public class GunEquip2 : MonoBehaviour
{
    public GameObject LockImage;
    public GameObject EquipedText;

    public Button GunButton;
    public int IsGunEquiped;
    // Start is called before the first frame update
    void Start()
    {
        IsGunEquiped = PlayerPrefs.GetInt("IsGunSold2");
        // There is no else branch, so when the gun is unsold the lock and button keep their scene
        // settings.
        if (IsGunEquiped == 1)
        {
            LockImage.gameObject.SetActive(false); //show or hide  
            GunButton.interactable = true; //button interactable or not
            EquipedText.gameObject.SetActive(true);

        }

     
    }

 

    public void ShowEquipedText()
    {

       
    }
}
