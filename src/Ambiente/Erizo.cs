/*
 * Damages the Player on contact and knocks it away with an impulse built from the contact point.
 */
using UnityEngine;

public class Erizo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.CompareTag("Player"))
        {
            PushPlayer(collision);

            collision.collider.gameObject.SendMessage("Damaged");     
        }
    }

    void PushPlayer(Collision collision)
    {
        // Example: contact (0,2,30) with the player not flipped gives (0,-2,-30), then
        // (0,-10,-150), clamped to (0,-5,-5).
        Vector3 point = collision.contacts[0].point;
        // The colliding object needs a Cangrejo component.
        if(!collision.collider.gameObject.GetComponent<Cangrejo>().isFlipped)
        {
            point = point * -1f;
        }
        point *= 5f;
        point.x = Mathf.Clamp(point.x, -5f, 5f);
        point.y = Mathf.Clamp(point.y, -5f, 5f);
        point.z = Mathf.Clamp(point.z, -5f, 5f);
        collision.rigidbody.AddForce(point, ForceMode.Impulse);
    }
}
