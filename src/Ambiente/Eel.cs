/*
 * Drives an eel through three states: it rests at its spawn point, chases the Player-tagged object
 * while within 10 units, then glides back and rests again, damaging the player on contact. Each
 * frame Update runs the current state's move and then ChangeState picks the next state from the
 * distance. FlipModel is only reached by message from outside.
 */
using UnityEngine;

public class Eel : MonoBehaviour
{
    GameObject player;
    float speed = 2.5f;
    float distanceToFollow = 10f;
    Vector3 origin;

    short state;//0-Idle | 1- Follow | 2 - Return
    const short IDLE = 0;
    const short FOLLOW = 1;
    const short RETURN = 2;

    void Start()
    {
        state = IDLE;
        player = GameObject.FindGameObjectWithTag("Player");
        origin = transform.position;
        
    }

    // Update is called once per frame
    void Update()
    {
        switch (state)
        {
            case IDLE:
            Idle();
            break;

            case FOLLOW:
            Follow();
            break;

            case RETURN:
            ReturnToOrigin();
            break;
        }

        ChangeState();
    }

    void Idle()
    {

    }

    /// <summary>
    /// Within range always means FOLLOW; out of range turns FOLLOW into RETURN, IDLE stays IDLE,
    /// and RETURN waits for ReturnToOrigin to reach the origin.
    /// </summary>
    void ChangeState()
    {
        float dist = Vector3.Distance(transform.position, player.transform.position);
        
        if(dist < distanceToFollow)
        {
            state = FOLLOW;
        }
        else if(state != IDLE)
        {
            state = RETURN;
        }
    }

    /// <summary>
    /// Turns only while idle, toggling between -90 and 90 degrees about y; any rotation that is not
    /// exactly -90 goes to -90.
    /// </summary>
    void FlipModel()
    {
        if(state == IDLE)
        {
            if(transform.rotation.Equals(Quaternion.Euler(0,-90,0)))
                {
                    transform.rotation = Quaternion.Euler(0,90,0);
                }
            else
            {
                transform.rotation = Quaternion.Euler(0,-90,0);
            }
        }
        
    }

    void Follow()
    {
        transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed*Time.deltaTime);
    }
    void ReturnToOrigin()
    {
        transform.position = Vector3.MoveTowards(transform.position, origin, speed*Time.deltaTime);
        // MoveTowards returns the target exactly once it is within one step, so this exact
        // comparison does get reached.
        if(transform.position.Equals(origin))
        {
            state = IDLE;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.CompareTag("Player"))
        {
            collision.collider.gameObject.SendMessage("Damaged");          
        }
    }
}
