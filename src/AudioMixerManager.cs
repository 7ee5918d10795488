/*
 * Holds the SFX and BGM volume levels, each 0 to 4, turns each level into a value and writes it to
 * the mixer parameters "SFXVolume" and "BGMVolume". SyncData applies loaded levels and refreshes
 * the setting dots. The Up and Down methods step one level, stop at the ends, copy the new level
 * to DataManager and save at once.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioMixerManager : MonoBehaviour
{
    public AudioMixer m_MainMixer;
    private DataManager m_DataManager;
    public int m_SFXVolumeLevel;
    public int m_BGMVolumeLevel;

    private void Start()
    {
        m_DataManager = GameManager.instance.m_DataManager;
    }

    /// <summary>
    /// Stores the loaded levels, applies them to the mixer and refreshes the dot displays.
    /// </summary>
    public void SyncData(int sfxVolLvl, int bgmVolLvl)
    {
        m_SFXVolumeLevel = sfxVolLvl;
        m_BGMVolumeLevel = bgmVolLvl;
        SetSFXVolume(LevelToVolume(m_SFXVolumeLevel));
        SetBGMVolume(LevelToVolume(m_BGMVolumeLevel));

        GameManager.instance.m_SettingManager.UpdateSFXDots();
        GameManager.instance.m_SettingManager.UpdateBGMDots();
    }

    void SetSFXVolume(float x) { m_MainMixer.SetFloat("SFXVolume", x); }
    void SetBGMVolume(float x) { m_MainMixer.SetFloat("BGMVolume", x); }

    /// <summary>
    /// Maps a level to a mixer value: 0→-20, 1→-10, 2→0, 3→5, 4→10. Any other level prints an error
    /// and returns 0, the same as level 2.
    /// </summary>
    float LevelToVolume(int lvl)
    {
        float x = 0f;

        switch (lvl)
        {
            case 0: x = -20f; break;
            case 1: x = -10f; break;
            case 2: x = 0f; break;
            case 3: x = 5f; break;
            case 4: x = 10f; break;
            default: print("ERROR: Volume Level Unknown!"); break;
        }

        return x;
    }

    public void SFXVolumeUp()
    {
        // At the top level the call does nothing, not even a save. For example, level 3 is
        // pre-incremented to 4, the mixer gets 10, and level 4 is stored and saved.
        if (m_SFXVolumeLevel >= 4)
            return;

        SetSFXVolume(LevelToVolume(++m_SFXVolumeLevel));
        m_DataManager.m_SFXVolumeLevel = m_SFXVolumeLevel;
        m_DataManager.SaveGameData();
    }

    public void SFXVolumeDown()
    {
        // At level 0 the call changes and saves nothing. From 1, the level drops to 0 and the
        // mixer gets -20.
        if (m_SFXVolumeLevel <= 0)
            return;

        SetSFXVolume(LevelToVolume(--m_SFXVolumeLevel));
        m_DataManager.m_SFXVolumeLevel = m_SFXVolumeLevel;
        m_DataManager.SaveGameData();
    }

    public void BGMVolumeUp()
    {
        // The same bound of 4 applies to BGM; each step that succeeds saves the whole game data.
        if (m_BGMVolumeLevel >= 4)
            return;

        SetBGMVolume(LevelToVolume(++m_BGMVolumeLevel));
        m_DataManager.m_BGMVolumeLevel = m_BGMVolumeLevel;
        m_DataManager.SaveGameData();
    }

    public void BGMVolumeDown()
    {
        if (m_BGMVolumeLevel <= 0)
            return;

        SetBGMVolume(LevelToVolume(--m_BGMVolumeLevel));
        m_DataManager.m_BGMVolumeLevel = m_BGMVolumeLevel;
        m_DataManager.SaveGameData();
    }
}
