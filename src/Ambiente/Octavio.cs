/*
 * Every two real seconds fires one of four random attack triggers on the Animator, starting the
 * coroutine again after each pick so the cycle keeps going.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Octavio : MonoBehaviour
{
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        StartCoroutine(golpea());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator golpea()
    {

        yield return new WaitForSecondsRealtime(2);
        // The int overload excludes 4, giving 0 through 3, one per trigger.
        int animacion = UnityEngine.Random.Range(0,4);
        switch(animacion){

            case 0:
                anim.SetTrigger("golpe1");
            break;

            case 1:
                anim.SetTrigger("golpe2");
            break;

            case 2:
                anim.SetTrigger("golpe3");
            break;
                
            case 3:
                anim.SetTrigger("golpe4");
            break;
        }

        StartCoroutine(golpea());
    }
}
