/*
 * Sends FlipModel to any Eel-tagged collider entering this trigger.
 */
using UnityEngine;

public class eelWall : MonoBehaviour
{
    public GameObject eel;


    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Eel"))
        {
            other.gameObject.SendMessage("FlipModel");
        }
    }
}
