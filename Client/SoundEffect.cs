/*
 * Plays its Sound on this GameObject's AudioSource at Start when PlayOnAwake is set, adding an
 * AudioSource first if none exists. Play and Stop forward to the Sound, so its throttle and clip
 * checks apply.
 */
using UnityEngine;

[AddComponentMenu("Audio/Sound Effect")]
[RequireComponent(typeof (AudioSource))]
public class SoundEffect : MonoBehaviour
{
    public Sound Sound;
    public bool PlayOnAwake = true;

    private void Start()
    {
        if (audio == null)
        {
            gameObject.AddComponent<AudioSource>();
        }
        if (PlayOnAwake)
        {
            Play();
        }
    }

    public void Play()
    {
        Sound.Play(audio);
    }

    public void Stop()
    {
        Sound.Stop();
    }
}
