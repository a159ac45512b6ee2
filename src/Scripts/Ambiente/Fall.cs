/*
 * Kills any Player-tagged collider that enters this trigger.
 */
using UnityEngine;

public class Fall : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            other.gameObject.SendMessage("Killed");
        }
    }
}
