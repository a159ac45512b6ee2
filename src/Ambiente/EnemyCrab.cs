using UnityEngine;

public class EnemyCrab : MonoBehaviour
{
   public float crabSpeed;//un número negativo la pone para la izquierda si la hago flip me asegura que mira para donde camina
   bool canMove;

   void Start()
   {
       canMove = true;
   }

    void FixedUpdate()
    {
        if(canMove)
            transform.Translate(Vector3.right * Time.deltaTime * crabSpeed);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Wall"))
        {
           // Reversing the sign sends the crab back the way it came; each Wall entry flips it
           // again.
           crabSpeed *= -1;
        }
    }

    /// <summary>
    /// God sends this on win and game over. Movement stops, but contact still damages the player.
    /// </summary>
    void EndGame()
    {
        canMove = false;
    }
    
    void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.CompareTag("Player"))
        {
            collision.collider.gameObject.SendMessage("Damaged");          
        }
    }
}
