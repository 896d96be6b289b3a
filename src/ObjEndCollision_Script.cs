using UnityEngine;

/// <summary>
/// The end objective's collider script. LevelManager resets its flag at the start of every mission.
/// </summary>
public class ObjEndCollision_Script : MonoBehaviour
{
    public static bool ObjEndComplete1;
}
