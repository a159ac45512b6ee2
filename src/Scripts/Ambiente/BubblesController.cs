/*
 * Plays the particle system forever at one random interval between 1.5 and 5 real seconds, chosen
 * once at start; using real time keeps slow motion from stretching the interval.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BubblesController : MonoBehaviour
{
    ParticleSystem bubbles;
    const float minTime = 1.5f;
    const float maxTime = 5;

    // Start is called before the first frame update
    void Start()
    {
        bubbles = GetComponent<ParticleSystem>();
        
        float timeToWait = UnityEngine.Random.Range(minTime, maxTime);
        StartCoroutine(EmitBubbles(timeToWait));
    }


    IEnumerator EmitBubbles(float timeToWait)
    {
        while(true)
        {
            yield return new WaitForSecondsRealtime(timeToWait);
            bubbles.Play();
        }
    }
}
