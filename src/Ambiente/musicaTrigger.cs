/*
 * Sends PlayVoodoo to the assigned music object when the player enters.
 */
using UnityEngine;

public class musicaTrigger : MonoBehaviour
{
    public GameObject musica;
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            musica.SendMessage("PlayVoodoo");
        }
    }
}
