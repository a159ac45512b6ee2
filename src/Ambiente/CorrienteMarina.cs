/*
 * Pushes Player-tagged rigidbodies toward world negative z every physics step they stay inside
 * this trigger.
 */
using UnityEngine;

public class CorrienteMarina : MonoBehaviour
{
    float force = 7.5f;

    void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.back * force);
        }
    }
}
