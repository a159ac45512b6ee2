using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AmbientMusic : MonoBehaviour
{
    private AudioSource[] music;
    private AudioSource nowPlaying;

    // Start is called before the first frame update
    void Start()
    {
        music = GetComponents<AudioSource>();
        // At least two AudioSources are needed on this object; index 0 is the starting track.
        nowPlaying = music[0];
    }

    void FixedUpdate()
    {

    }

    void Update()
    {

    }

    IEnumerator MusicFadeOut(AudioSource nextTrack)
    {
        //para hacer el fading uso el volumen, y la corrutina va realizando un fade lento, y luego reproduce la nueva pista
        do
        {
            // Steps of 0.01 per frame take about 100 frames from full volume. Volume floors at 0,
            // which ends the loop.
            nowPlaying.volume -= 0.01f;
            yield return null;
        } while (nowPlaying.volume > 0);
        
        nowPlaying.Stop();
        nextTrack.Play();
        // The old track keeps its zero volume, and the next one plays at whatever volume it
        // already has.
        nowPlaying = nextTrack;
    }

    //se llama a esta función cuando se entra en la cueva
    void PlayVoodoo()
    {
        StartCoroutine(MusicFadeOut(music[1])); //realiza el fade out y luego reproduce la pista 2
    }

}
