/*
 * Same hold-then-release flow as the BGM down button, but a release inside raises the BGM level.
 * AudioMixerManager stops at level 4 and saves; the dots are refreshed afterwards. A release
 * outside the rect only hides the hold image and clears MODE_HOLD, and the input is eaten either
 * way.
 */
using UnityEngine;

/// <summary>
/// Settings button (GAME_SETTINGS_PAGE) that raises BGM by one level on release inside.
/// </summary>
public class ButtonBGMUp : Button
{
    private GameManager m_GameManager;
    private InputManager m_InputManager;
    private AudioMixerManager m_AudioMixerManager;
    private SettingManager m_SettingManager;

    public GameObject m_HoldImage;

    private void Start()
    {
        m_GameManager = GameManager.instance;
        m_InputManager = m_GameManager.m_InputManager;
        m_AudioMixerManager = m_GameManager.m_AudioMixerManager;
        m_SettingManager = m_GameManager.m_SettingManager;
    }

    private void LateUpdate()
    {
        if (m_GameManager.m_GameState != GameManager.GAME_SETTINGS_PAGE)
            return;

        CheckFinger();
    }

    void CheckFinger()
    {
        switch (m_InputManager.m_State)
        {
            case InputManager.IS_HOLD:
                // Only holds over this rect are claimed; others pass on unchanged to the other
                // settings buttons.
                if (CheckRect(m_InputManager.m_Finger))
                {
                    m_Mode = Button.MODE_HOLD;
                    m_HoldImage.SetActive(true);
                    EatInput();
                }
                break;

            case InputManager.IS_RELEASE:
                // Releases are handled only when this button owns the current hold, so one
                // button's press cannot be finished on another.
                if (m_Mode == Button.MODE_HOLD)
                {
                    if (CheckRect(m_InputManager.m_Finger))
                    {
                        m_Mode = Button.MODE_IDLE;
                        m_HoldImage.SetActive(false);

                        // At level 4 this is a no-op with no save, but the dots are still
                        // refreshed.
                        m_AudioMixerManager.BGMVolumeUp();
                        m_SettingManager.UpdateBGMDots();

                        EatInput();
                    }
                    else
                    {
                        m_Mode = Button.MODE_IDLE;
                        m_HoldImage.SetActive(false);
                        EatInput();
                    }
                }
                break;

            case InputManager.IS_NORMAL:
                break;

            // Any state other than IS_HOLD, IS_RELEASE or IS_NORMAL lands here and only prints.
            default:
                print("ERROR: CheckFinger() hit default");
                break;
        }
    }
}
