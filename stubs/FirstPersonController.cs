// Stand-in for the first-person controller asset: only the members the scripts in src/ call.
using System;
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public GameObject weaponObj;
    public GameObject playerObj;
}

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;

    /// <summary>Raises hitPoints by amount, never above full health, 100.</summary>
    public void HealPlayer(float amount, bool isHealthPickup)
    {
        hitPoints = Math.Min(hitPoints + amount, 100f);
    }
}

public class PlayerWeapons : MonoBehaviour
{
    public GameObject[] weaponOrder;
}

public class WeaponBehavior : MonoBehaviour
{
    public int weaponNumber;
    public int ammo;
}
