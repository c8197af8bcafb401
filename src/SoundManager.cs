/*
 * One-shots such as clicks, sparkle, celebration and a random happy sound overlap on SFXSource.
 * The tool loop plays on its own source, so StopInGameLoop silences only that loop.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioSource BGMSource;
    public AudioSource SFXSource;
    //the looping sound that a bath tool plays while it is used
    public AudioSource inGameLoopSource;
    public AudioClip menuBG;
    public AudioClip gamePlayBG;
    public AudioClip buttonClick;
    public AudioClip sparkle;
    public AudioClip celebration;
    public AudioClip[] happySounds;

    public void PlayButtonClickSound()
    {
        SFXSource.PlayOneShot(buttonClick);
    }

    public void RandomHappySound()
    {
        // Integer Random.Range excludes its maximum, so with three clips the index is 0, 1 or 2.
        SFXSource.PlayOneShot(happySounds[Random.Range(0, happySounds.Length)]);
    }

    public void PlaySparkleSound()
    {
        SFXSource.PlayOneShot(sparkle);
    }

    public void PlayCelebrationSound()
    {
        SFXSource.PlayOneShot(celebration);
    }

    public void PlayInGameLoop()
    {
        // This is called on every drag step, and the isPlaying check keeps the loop from
        // restarting each time.
        if (!inGameLoopSource.isPlaying)
        {
            inGameLoopSource.Play();
        }
    }

    public void StopInGameLoop()
    {
        inGameLoopSource.Stop();
    }
}
