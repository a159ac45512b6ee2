/*
 * On player entry, tells the GameManager object to run Win2 when this goal is below y 15,
 * otherwise Win, then sends Win to the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class Goal : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        { 
            
            GameObject gameManager = GameObject.Find("GameManager"); 
            
            if(transform.position.y < 15)
            {
                gameManager.SendMessage("Win2");
            }
            else
                gameManager.SendMessage("Win");
            
            other.gameObject.SendMessage("Win");
        }
    }
}
