/*
 * Controls the player crab. Horizontal input walks it along world z and turns it to face that way,
 * the Cross button jumps with one extra jump allowed in the air, and two downward rays decide
 * grounding. Other objects drive its life by message through Damaged, Hooked, Released, Killed,
 * Win and the eaten handler. Killed tells the GameManager object the game is over. While hooked,
 * the crab loses control and rises each physics step until released.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cangrejo : MonoBehaviour
{
    public Slider healthBar;
    Rigidbody crabRigidb;
    Animator crabAnim;
    const string walkingAnimName = "isWalking";
    float distToGround;
    bool controlEnable;
    float ySpeed;
    bool isHooked;
    ParticleSystem bubbles;
    AudioSource bubblesSound;

    public float health = 100;
    public float movSpeed = 2.15f;
    float jumpSpeed = 8;
    float jumpSideForce = 1.2f;
    bool canDoubleJump;
    public bool isFlipped;
    Vector3 backDirection = new Vector3(0,180,0);
    Vector3 rayOffset = new Vector3(0,0.38f,0);
    /// <summary>
    /// This offset is added in world space, so MoveCrab negates it by hand to keep the side ray on
    /// the side the crab faces.
    /// </summary>
    Vector3 sideRayOffset = new Vector3(0,0,0.77f);

    // Start is called before the first frame update
    void Start()
    {
        crabRigidb = GetComponent<Rigidbody>();
        crabAnim = GetComponent<Animator>();
        //mido la distancia del centro de la esfera del colision a el piso para saber si estoy tocando el piso
        distToGround = GetComponent<SphereCollider>().bounds.extents.y; 
        bubbles = GetComponentInChildren<ParticleSystem>();
        controlEnable = true;
        isHooked = false;
        healthBar.value = health;
        bubblesSound = GetComponent<AudioSource>();
        canDoubleJump = false;
        isFlipped = false;
    }

    void FixedUpdate()
    {
        if(controlEnable)
        {
            MoveCrab();
            Jump();
        }
        else if(isHooked)//se enganchó y fue lo suficientemente rápido para salir del QTE
        {
            // ySpeed is set by Hooked; the body is kinematic here, so only this translate moves
            // it.
            transform.Translate(Vector3.up * ySpeed * Time.deltaTime);
        }
        
    }

    void Update(){
        // Draws the same two rays that IsGrounded casts, for the scene view.
        Debug.DrawRay(transform.position + rayOffset, Vector3.down * (distToGround + 0.15f));

        Debug.DrawRay(transform.position + sideRayOffset, Vector3.down * (distToGround - 0.298f));//para que no se vea como que le estoy dando al piso
    }

    void Flip(int target)
    {
        switch (target)
        {
            case 0://Normal Direction
            // Slerp clamps its factor to 1, so once Time.time passes one second this snaps
            // straight to the target rotation.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.identity, Time.time);
            break;
            case 180://Backwards Direction
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(backDirection), Time.time);
            break;
        }     
    }

    void MoveCrab(){
        float moveInput = Input.GetAxis("Horizontal");
        if(moveInput != 0)//si me muevo horizontalmente
        {
            
            if(moveInput > 0)
            {
                // The side ray and isFlipped only change after the rotation already matches, so
                // they lag the turn.
                if(!transform.rotation.Equals(Quaternion.identity))
                {
                    Flip(0);
                }
                else if(sideRayOffset.z < 0)
                {
                    sideRayOffset *= -1;
                    isFlipped = false;
                }

            }
            else
            {
                if(!transform.rotation.eulerAngles.Equals(backDirection))
                {
                    Flip(180);
                }
                else if(sideRayOffset.z > 0)
                {
                    sideRayOffset *= -1;
                    isFlipped = true;
                }
                // When the crab faces back, its local forward points to world negative z, so the
                // input is made positive to walk that way.
                moveInput *= -1;
            }

            Vector3 newPos = new Vector3(0f, 0f, moveInput * movSpeed * Time.deltaTime);

            if(!crabAnim.GetBool(walkingAnimName))//Si no está caminando
            {
                crabAnim.SetBool(walkingAnimName, true);    //empieza a caminar
            }


            transform.Translate(newPos);

            if(!IsGrounded())
            {
                crabRigidb.AddForce(newPos);
            }

        }
        else//no me muevo
        { 
            if(crabAnim.GetBool(walkingAnimName))//si está caminando
            {
                crabAnim.SetBool(walkingAnimName, false);   //termina de caminar
            }
        }
    }

    void Jump()
    {
        // A grounded jump arms one air jump and an air jump spends it; Released also rearms it.
        if(Input.GetButtonDown("Cross"))
        {
            if(IsGrounded())
            {
                canDoubleJump = true;
                DoJump(); 
            }
            else if(canDoubleJump)
            {
                canDoubleJump = false;
                DoJump();
            }  
        }
    }    

    void DoJump()
    {
        Vector3 jumpForce;
        if(!IsGrounded())
        {
            crabRigidb.velocity = new Vector3(crabRigidb.velocity.x, 0f , crabRigidb.velocity.z);
        }
        
        // The side push follows held input: left gives z -1.2, right gives +1.2, and no input
        // gives a straight jump up at 8.
        if(Input.GetAxis("Horizontal") < 0)
        {
            jumpForce = new Vector3(0, jumpSpeed, -jumpSideForce);
            
        }
        else if(Input.GetAxis("Horizontal") > 0)
        {
            jumpForce = new Vector3(0, jumpSpeed, +jumpSideForce);
       
        }
        else
        {
            jumpForce = Vector3.up * jumpSpeed;   
        }
        
        // Velocity is set rather than force added, so every jump starts at the same speed whatever
        // the fall speed was.
        crabRigidb.velocity = jumpForce; 
        bubbles.Play();
        bubblesSound.Play();
    }

    bool IsGrounded()
    {
        bool isGroundedMiddle = false;
        bool isGroundedSide = false;

        RaycastHit rayHitSide = new RaycastHit();
        RaycastHit rayHitMiddle = new RaycastHit();

        // The middle ray starts 0.38 up and reaches 0.15 past the collider's half-height; the side
        // ray starts 0.77 along z and stops 0.298 short of it.
        isGroundedMiddle = Physics.Raycast(transform.position + rayOffset, Vector3.down, out rayHitMiddle, distToGround + 0.15f); 
        isGroundedSide = Physics.Raycast(transform.position + sideRayOffset, Vector3.down, out rayHitSide, distToGround - 0.298f); 
        
        //Detecto : la colicion con Anzuelo y Cangrejo
        if(isGroundedMiddle)
        {
            // Standing on another crab or a hook does not count as ground, so those cannot grant a
            // fresh jump.
            if(rayHitMiddle.collider.CompareTag("Crab")|| rayHitMiddle.collider.CompareTag("Hook"))
                isGroundedMiddle=false;
        }
        
        if(isGroundedSide)
        {
            if(rayHitSide.collider.CompareTag("Crab") || rayHitSide.collider.CompareTag("Hook"))
                isGroundedSide = false;
        }

        return (isGroundedMiddle || isGroundedSide);
    }

    void Hooked(int ySpeed)
    {
        isHooked = true;
        // Damaged runs before control is removed and may itself call Killed.
        Damaged();
        crabRigidb.velocity = Vector3.zero;
        this.ySpeed = ySpeed;
        controlEnable = false;
        // Kinematic, so gravity and collisions stop moving the body while FixedUpdate raises it by
        // translate.
        crabRigidb.isKinematic = true;
    }

    void Killed()
    {
        print("x_x");
        health = 0;
        healthBar.value = health;
        controlEnable = false;
        crabAnim.enabled = false;
        healthBar.gameObject.SetActive(false);
        GameObject gameManager = GameObject.Find("GameManager");
        // Looked up by name on each call, so an object named GameManager must exist in the scene.
        gameManager.SendMessage("GameOver");
    }

    void Released()
    {
        crabRigidb.velocity = Vector3.zero;
        canDoubleJump = true;
        controlEnable = true;
        crabRigidb.isKinematic = false;
        isHooked = false;
    }
    void Damaged()
    {
        // From 100, seven hits leave about 0.04, so the eighth hit is the one that kills.
        health -= 14.28f;
        healthBar.value = health;
        if(health <= 0)
        {
           Killed();
        }
    }
    void Win()
    {
        controlEnable = false;
    }

    void EatenByJuan(){
        // Hides the mesh and turns off the sphere collider before running the usual death.
        GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
        GetComponent<SphereCollider>().enabled = false;
        bubbles.Play();
        Killed();
    }
}
