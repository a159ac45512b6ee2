/*
 * SlowMotion drops the time scale to 0.005. Update then ramps it back to 1 over about 1.7 real
 * seconds and clears backToNormalTime once both the time scale and the physics step are restored.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    
    float startFixed;
    public bool backToNormalTime;
    public float slowDownFactor = 0.005f;
    public float slowDownTime = 1.7f;
    void Start()
    {
        startFixed = Time.fixedDeltaTime;
        backToNormalTime = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(backToNormalTime)
        {
            //incrementa el time scale 100% de velocidad
            Time.timeScale += (1f/slowDownTime) * Time.unscaledDeltaTime;
            Time.timeScale = Mathf.Clamp01(Time.timeScale);

            // The physics step scales with the time scale, so physics keeps its step count per
            // scaled second; it is capped at the starting step.
            Time.fixedDeltaTime = Time.timeScale * 0.02f;
            Time.fixedDeltaTime = Mathf.Clamp(Time.fixedDeltaTime, 0f, startFixed);

            if(Time.timeScale == 1f && Time.fixedDeltaTime == startFixed)
            {
                backToNormalTime = false;
            } 

        }
    }

    public void SlowMotion()
    {
        Time.timeScale = slowDownFactor;
        Time.fixedDeltaTime = Time.timeScale * 0.02f;
        backToNormalTime = true;
    }
}
