/*
 * Runs a fishing hook that bobs in place until the Player touches it. It then carries the player
 * upward and, if the player survived the hook's damage, starts a slow-motion quick-time prompt.
 * The prompt lasts while the TimeManager on this same object ramps time back to normal. Pressing
 * the shown button releases the player; any other key, or running out of time, kills it. Movement
 * runs in FixedUpdate and input checks run in Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hook : MonoBehaviour
{
    int ySpeed = 7;
    float yStart;
    TimeManager timeManager;
    GameObject crabPlayer;
    public bool isFishing;
    bool qteActive;
    string qteKey;

    public Image quickTimeImage;

    public Sprite CrossS, SquareS, TriangleS, CircleS, L1S, L2S, R1S, R2S;

    float amplitude = 0.01f;
    float frequency = 0.5f;

    float offset;
    public const float minOffset = -30;
    public const float maxOffset = 30;

    public const string Cross = "Cross";
    public const string Square = "Square";
    public const string Triangle = "Triangle";
    public const string Circle = "Circle";
    public const string R1 = "R1";
    public const string R2 = "R2";
    public const string L1 = "L1";
    public const string L2 = "L2";
    
    


    // Start is called before the first frame update
    void Start()
    {
        yStart = transform.position.y;
        isFishing = false;
        timeManager = GetComponent<TimeManager>();
        qteActive = false;
        // A random phase in [-30, 30] keeps several hooks from bobbing in step.
        offset = Random.Range(minOffset, maxOffset);
    }

    void FixedUpdate()
    {
        FishCrab();
        if(!isFishing)
            idleMovement();
    }

    void Update()
    {
        QuickTimeEvent();
    }

    void OnTriggerEnter(Collider other)
    {
        
        if(other.CompareTag ("Player")){
            crabPlayer = other.gameObject;
            // SendMessage runs Hooked immediately, so the health check below already sees its
            // damage; if that hit killed the player, no prompt starts and the hook just rises.
            crabPlayer.SendMessage("Hooked", ySpeed);

            isFishing = true;
            if(crabPlayer.GetComponent<Cangrejo>().health > 0)
            {
                timeManager.SlowMotion();
                GenerateQte();
                qteActive = true;
                // Turning off the collider keeps the hook from catching the player again while it
                // rises.
                GetComponent<CapsuleCollider>().enabled = false;
            }

        }
    }

    void FishCrab(){
        if(isFishing)
        {
            // Moves along its local forward at ySpeed until its world y is 100 above the start,
            // then destroys itself.
            if(transform.position.y < yStart + 100)
            {
                transform.Translate(Vector3.forward * ySpeed * Time.deltaTime);
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
    }

    void GenerateQte()
    {
        quickTimeImage.gameObject.SetActive(true);
        // The int overload excludes 8, so one of the eight cases is always taken; qteKey doubles
        // as an input button name.
        switch(Random.Range(0, 8)){
            case 0: 
            qteKey = Cross;
            quickTimeImage.sprite = CrossS;
            break;
            
            case 1: 
            qteKey = Square;
            quickTimeImage.sprite = SquareS;
            break;

            case 2: 
            qteKey = Triangle;
            quickTimeImage.sprite = TriangleS;
            break;

            case 3: 
            qteKey = Circle;
            quickTimeImage.sprite = CircleS;
            break;

            case 4: 
            qteKey = R1;
            quickTimeImage.sprite = R1S;
            break;

            case 5: 
            qteKey = R2;
            quickTimeImage.sprite = R2S;
            break;

            case 6: 
            qteKey = L1;
            quickTimeImage.sprite = L1S;
            break;

            case 7: 
            qteKey = L2;
            quickTimeImage.sprite = L2S;
            break;

            default:
            print("def");
            break;
        }
    }

    void QuickTimeEvent()
    {
        if(qteActive)
        {
            if(Input.anyKeyDown)
            { 
                if(Input.GetButtonDown(qteKey))
                {    
                crabPlayer.SendMessage("Released");
                }
                else
                {
                    crabPlayer.SendMessage("Killed");
                }

                qteActive = false;
                quickTimeImage.gameObject.SetActive(false);
            }
            else if(!timeManager.backToNormalTime)
            {   
                // Time has returned to normal with no key pressed. Example: ramping from 0.005 to
                // 1 at 1/1.7 per real second gives about 1.69 seconds to answer.
                crabPlayer.SendMessage("Killed");
                qteActive = false;
                quickTimeImage.gameObject.SetActive(false);
            }
        }

    }

    void idleMovement()
    {
        // At frequency 0.5 the sine repeats every 4 seconds, moving at most 0.01 units per physics
        // step.
        transform.Translate(Vector3.forward * Mathf.Sin((Time.fixedTime + offset) * Mathf.PI * frequency) * amplitude);
    }
}
