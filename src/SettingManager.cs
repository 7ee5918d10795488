using UnityEngine;

/// <summary>
/// Shows as many of the 4 dots per channel as the volume level, 0 to 4. The levels are read from
/// the audio mixer manager, since DataManager calls this at start-up before this object's Start.
/// </summary>
public class SettingManager : MonoBehaviour
{
    public GameObject[] m_SFXDots;
    public GameObject[] m_BGMDots;

    public void UpdateSFXDots()
    {
        ShowDots(m_SFXDots, GameManager.instance.m_AudioMixerManager.m_SFXVolumeLevel);
    }

    public void UpdateBGMDots()
    {
        ShowDots(m_BGMDots, GameManager.instance.m_AudioMixerManager.m_BGMVolumeLevel);
    }

    private void ShowDots(GameObject[] dots, int level)
    {
        for (int i = 0; i < dots.Length; i++)
        {
            dots[i].SetActive(i < level);
        }
    }
}
