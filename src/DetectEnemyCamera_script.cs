using UnityEngine;

public class DetectEnemyCamera_script : MonoBehaviour
{
    public GameObject EnemyTracer;

    public AudioSource Enemychasing;

    private float maxDistance = 10f;
    


    /// <summary>
    /// Casts forward from this object each physics step, reaching no further than maxDistance (10
    /// units).
    /// </summary>
    private void FixedUpdate() {
      
        if (Physics.Raycast(transform.position, transform.forward, out RaycastHit hit, maxDistance))
        {
            // Only colliders tagged "Flesh" count. Any other hit, or no hit, leaves the alert
            // untouched.
            if (hit.collider.gameObject.CompareTag("Flesh"))
            {
                Activate();  
            }
        }
        
    }

    /// <summary>
    /// Turns the tracer on and starts the chase audio unless it is already playing, so a target that
    /// stays in view does not restart it every physics step.
    /// </summary>
    private void Activate() {
        EnemyTracer.gameObject.SetActive(true);
        if (!Enemychasing.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            Enemychasing.gameObject.GetComponent<AudioSource>().Play();
        }

    }

}
