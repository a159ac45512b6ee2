/*
 * After each frame's movement, tracks the crab's height plus 3 and its z, keeping its own x, until
 * GameOver freezes it.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject crab;
    float yOffset = 3f;
    bool isGameOver;
    // Start is called before the first frame update
    void Start()
    {
        isGameOver = false;
    }
    
    void LateUpdate()
    {
        if(!isGameOver)
        {
            transform.position = new Vector3(transform.position.x, crab.transform.position.y + yOffset, crab.transform.position.z);
        }
    }

    void GameOver()
    {
        isGameOver = true;
    }
}
