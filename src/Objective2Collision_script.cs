using UnityEngine;

/// <summary>
/// Sits on LevelManager's Objective2Collider. The player walking into it completes objective 2, which
/// LevelManager reads to win the mission.
/// </summary>
public class Objective2Collision_script : MonoBehaviour
{
    public static bool Objective2Complete1;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Objective2Complete1 = true;
        }
    }
}
