/*
 * Sends the eaten message to Player-tagged colliders entering this trigger.
 */
using UnityEngine;

public class tentaculo : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            other.gameObject.SendMessage("EatenByJuan");
        }
    }
}
