using UnityEngine;

public class Fish : MonoBehaviour
{
    public Flock flock;
    public float speed;
    void Start()
    {
        // flock must be set before Start; Flock assigns it right after Instantiate.
        speed = Random.Range(flock.minSpeed, flock.maxSpeed);
    }

    // Update is called once per frame
    void Update()
    {
        FlockRules();
        // The fish moves along its own forward axis, so the heading set in FlockRules steers it.
        transform.Translate(0,0,Time.deltaTime * speed);
    }

    void FlockRules()
    {
        GameObject[] fishes = flock.fishes;
        
        Vector3 groupPosition = Vector3.zero;
        Vector3 avoidCollisions = Vector3.zero;
        
        // The sum starts at 0.01, which goes into the average, e.g. neighbours at speeds 1 and 2
        // give 1.505.
        float groupSpeed = 0.01f;
        float distance;
        int groupSize = 0;

        foreach(GameObject fish in fishes){
            if(fish != this.gameObject)
            {
                distance = Vector3.Distance(fish.transform.position, transform.position);

                if(distance <= flock.neightborDistance)
                {
                    groupPosition += fish.transform.position;
                    groupSize++;

                    // Neighbours closer than 1 unit push this fish away along the offset between
                    // them.
                    if(distance < 1)
                    {
                        avoidCollisions += this.transform.position - fish.transform.position;
                    }
                    Fish anotherFish = fish.GetComponent<Fish>();
                    groupSpeed = groupSpeed + anotherFish.speed;
                }
            }
            
            
        }
        
        // A fish with no neighbours in range keeps its current speed and heading.
        if (groupSize > 0)
        {
            groupPosition = (groupPosition/groupSize) + (flock.target.position - this.transform.position);//sumamos mi posición a las suma del centro del grupo respecto a mi
            speed = groupSpeed/groupSize;
            speed = Mathf.Clamp(speed, flock.minSpeed, flock.maxSpeed);
            Vector3 direction = (groupPosition + avoidCollisions ) - transform.position;//este es el vector resultado sumando los otros dos angulos y se les resta mi posición para que me los de respecto a mí
            
            // LookRotation needs a nonzero vector. The turn is eased by rotationSpeed*deltaTime.
            if (direction != Vector3.zero) 
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), flock.rotationSpeed * Time.deltaTime);
            }  

        }
    }
}
