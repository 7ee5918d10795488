/*
 * Wraps the AudioSource that RequireComponent puts on this object. Awake caches it, so the play,
 * stop, pause and unpause calls work once Awake has run.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour
{
    private AudioSource m_AudioSource;

    private void Awake()
    {
        m_AudioSource = GetComponent<AudioSource>();
    }

    public void PlayAudio()
    {
        m_AudioSource.Play();
    }

    public void StopAudio()
    {
        m_AudioSource.Stop();
    }

    public void PauseAudio()
    {
        m_AudioSource.Pause();
    }

    public void UnPauseAudio()
    {
        m_AudioSource.UnPause();
    }
}
