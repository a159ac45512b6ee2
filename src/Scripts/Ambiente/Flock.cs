/*
 * Spawns fishNumber copies of the fish prefab at random points within FlockLimits of this object.
 * It hands each one a reference to this Flock, which supplies the steering settings and the
 * neighbour list. Every eight real seconds it then moves this object to a random point within 7
 * units per axis of where it started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Flock : MonoBehaviour
{
    public GameObject fish;
    public GameObject[] fishes;
    public Transform target;
    Vector3 center;
    bool moveFlock;

    [Header("Fish Settings")]
    [Range(0.0f, 5.0f)]
    public float minSpeed;
    [Range(0.0f, 5.0f)]
    public float maxSpeed;
    [Range(1.0f, 10.0f)]
    public float neightborDistance;
    [Range(0.0f, 5.0f)]
    public float rotationSpeed;

    public Vector3 FlockLimits = new Vector3(5,5,5);

    public int fishNumber = 20;
    float radius = 7f;
    float timeToWait = 8;

    // Start is called before the first frame update
    void Start()
    {
        // Captured before any move, so each jump is measured from the start and not from the last
        // position.
        center = transform.position;
        moveFlock = true;
        fishes = new GameObject[fishNumber];
        Vector3 position = new Vector3();

        for(int x = 0; x < fishNumber; x++){
            position.x = UnityEngine.Random.Range(transform.position.x - FlockLimits.x, transform.position.x + FlockLimits.x);
            position.y = UnityEngine.Random.Range(transform.position.y - FlockLimits.y, transform.position.y + FlockLimits.y);
            position.z = UnityEngine.Random.Range(transform.position.z - FlockLimits.z, transform.position.z + FlockLimits.z);

            fishes[x] = Instantiate(fish, position, fish.transform.rotation);
            // Set right after Instantiate and before the fish's Start runs, which reads minSpeed
            // and maxSpeed through this reference.
            fishes[x].GetComponent<Fish>().flock = this.GetComponent<Flock>();
        }
        
        StartCoroutine(ChangePosition());
    }


    IEnumerator ChangePosition()
    {
        while(moveFlock)
        {
            yield return new WaitForSecondsRealtime(timeToWait);
            float x = Random.Range(-radius, radius);
            float y = Random.Range(-radius, radius);
            float z = Random.Range(-radius, radius);
            transform.position = center + new Vector3(x,y,z);
        }
        
    }
}
