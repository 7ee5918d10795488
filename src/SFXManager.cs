using UnityEngine;

/// <summary>
/// Each sound effect plays on its own AudioSource.
/// </summary>
public class SFXManager : MonoBehaviour
{
    public AudioSource m_SFXThrow;
    public AudioSource m_SFXCoinCollect;

    public void PlaySFXThrow()
    {
        m_SFXThrow.Play();
    }

    public void PlaySFXCoinCollect()
    {
        m_SFXCoinCollect.Play();
    }
}
