/*
 * Shop entry for the gun whose purchase flag is the PlayerPrefs key IsGunSold6. Each frame it
 * enables the buy button only when Variables.playerMoney covers WeaponPrice and the key is still
 * 0. Buying deducts the price, sets the key to 1 and saves through SavedVariables. Once the key is
 * 1, the price and button are hidden and the equip text shown; GunEquip6 reads the same key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuyGun6 : MonoBehaviour
{
    public int WeaponPrice;
    public int IsGunSold;

    public Button BuyButton;
    public GameObject EquipText;
    public Text priceText;
    public GameObject priceTextGameObject;
    public GameObject LockPanal;
    // Start is called before the first frame update
    void Start()
    {
        priceText.text = "Price: " + WeaponPrice;
        SavedVariables.Load();
        IsGunSold = PlayerPrefs.GetInt("IsGunSold6");
        if (IsGunSold == 1)
        {
            BuyButton.gameObject.SetActive(false);
            EquipText.gameObject.SetActive(true);
            priceTextGameObject.gameObject.SetActive(false);
            LockPanal.gameObject.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        priceText.text = "Price: " + WeaponPrice;
        IsGunSold = PlayerPrefs.GetInt("IsGunSold6");
        // The key is read again every frame, so the button disables as soon as buyGun sets it. For
        // example, money 500 and price 300 with the key at 0 enables the button.
        if (Variables.playerMoney >= WeaponPrice && IsGunSold == 0)
        {
            BuyButton.interactable = true;
        }
        else
        {
            BuyButton.interactable = false;
        }
    }

    public void buyGun()
    {
        // The balance is not checked here; this relies on Update having disabled the button when
        // playerMoney is below WeaponPrice.
        Variables.playerMoney -= WeaponPrice;
        PlayerPrefs.SetInt("IsGunSold6", 1);
        StartCoroutine(WaitTToClick());
        SavedVariables.SaveVariables();


    }



    /// <summary>
    /// Makes, 0.1 s after the purchase, the same four UI changes Start makes for an already bought
    /// gun.
    /// </summary>
    IEnumerator WaitTToClick()
    {
        yield return new WaitForSeconds(0.1f);
        BuyButton.gameObject.SetActive(false);
        EquipText.gameObject.SetActive(true);
        priceTextGameObject.gameObject.SetActive(false);
        LockPanal.gameObject.SetActive(false);

    }
}
