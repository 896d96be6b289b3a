using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the grenade count, and adds the saved grenades to the ammo of the weapon whose
/// weaponNumber matches this one.
/// </summary>
public class Gernade_Script : MonoBehaviour
{
    [Tooltip("The number that corresponds with this weapon's index in the PlayerWeapons script weaponOrder array.")]
    public int weaponNumber = 10;//index of the weapon in the PlayerWeapons weaponOrder list //Should be higher than available number of weapons if combining weapon pickup scripts
    public Text RemainingGrenades;


    private GameObject weaponObj;
    private WeaponBehavior WeaponBehaviorComponent;
    private PlayerWeapons PlayerWeaponsComponent;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(GetGernadeammo());
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame from the shared counter.
        RemainingGrenades.text = "" + Variables.totalGernades;

    }




    /// <summary>
    /// Waits one second so the camera's weapon object and the PlayerWeapons list are in place
    /// before they are read.
    /// </summary>
    IEnumerator GetGernadeammo()
    {
        yield return new WaitForSeconds(1.0f);
        weaponObj = Camera.main.transform.GetComponent<CameraControl>().weaponObj;
        PlayerWeaponsComponent = weaponObj.GetComponentInChildren<PlayerWeapons>();
        for (int i = 0; i < PlayerWeaponsComponent.weaponOrder.Length; i++)
        {
            // Stops at the first match. If nothing matches, WeaponBehaviorComponent stays
            // unassigned when the ammo is added.
            if (PlayerWeaponsComponent.weaponOrder[i].GetComponent<WeaponBehavior>().weaponNumber == weaponNumber)
            {
                weaponObj = PlayerWeaponsComponent.weaponOrder[i];
                WeaponBehaviorComponent = weaponObj.GetComponent<WeaponBehavior>();
                break;
            }
        }
        // Adds on top of the ammo the weapon already has, rather than replacing it.
        WeaponBehaviorComponent.ammo += Variables.totalGernades;

    }



}
