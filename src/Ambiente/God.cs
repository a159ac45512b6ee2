/*
 * Runs the level's end states. On a loss or a win it stops every Crab-tagged object found at
 * start, and its buttons reload this scene or scene 0. Losing freezes the camera and shows the
 * retry UI. Winning plays the completion sound, fades the panel in, and then loads scene 0. Every
 * button-driven load goes through LoadScene, which holds activation until a minimum real-time
 * delay has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class God : MonoBehaviour
{
    GameObject[] enemies;
    bool endGame;
    GameObject mainCam;
    public GameObject gameOvText, retryButton, returnButton, panel;
    AudioSource missionComplete;
    // Start is called before the first frame update
    void Start()
    {
        // Cached once, so crabs spawned later do not receive EndGame.
        enemies = GameObject.FindGameObjectsWithTag("Crab");
        mainCam = GameObject.FindGameObjectWithTag("MainCamera");
        missionComplete = GetComponent<AudioSource>();
    }

    void GameOver()
    {
        foreach(GameObject crab in enemies)
        {
            crab.SendMessage("EndGame");
        }

        mainCam.SendMessage("GameOver");

        gameOvText.SetActive(true);
        retryButton.SetActive(true);
        returnButton.SetActive(true);
    }

    public void Retry()
    {
        Scene scene = SceneManager.GetActiveScene();
        StartCoroutine(LoadScene(scene.buildIndex));
        // Disabling both buttons keeps a second click from starting another load.
        retryButton.GetComponent<Button>().interactable = false;
        returnButton.GetComponent<Button>().interactable = false;
        gameOvText.GetComponent<Text>().text = "Loading...";
        
    }

    
    public void Return()
    {
       StartCoroutine(LoadScene(0));
       retryButton.GetComponent<Button>().interactable = false;
       returnButton.GetComponent<Button>().interactable = false;
    }

    IEnumerator LoadScene(int sceneIndex)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(sceneIndex);
        // With activation off, progress stops at 0.9 until activation is allowed. The loop below
        // waits for that, and the realtime wait sets a four-second floor even when the time scale
        // is slowed.
        async.allowSceneActivation = false;
        yield return new WaitForSecondsRealtime(4f);
        while(async.progress < 0.9f)
        {
            yield return null;  
        }

        async.allowSceneActivation = true;
    }

    void Win()
    {
        foreach(GameObject crab in enemies)
        {
            crab.SendMessage("EndGame");
        }
        missionComplete.Play();
        StartCoroutine(FadePanel());
    }

    void Win2()
     {
         foreach(GameObject crab in enemies)
        {
            crab.SendMessage("EndGame");
        }
        missionComplete.Play();
        StartCoroutine(FadePanel());
     }

    IEnumerator FadePanel()
    {
        yield return new WaitForSecondsRealtime(7);
        Image panelImage = panel.GetComponent<Image>();
        Color tempColor = panelImage.color;


        // Starting from alpha 0, the 0.01 step per frame takes about 100 frames to reach opaque.
        while(panelImage.color.a < 1)
        {
            tempColor.a += 0.01f;
            panelImage.color = tempColor;
            yield return null;   
        }

        SceneManager.LoadScene(0);
    }
}
