/*
 * Raises the sound-effect volume on each completed press on the settings page. LateUpdate runs
 * CheckFinger only in that state. CheckFinger arms the button when a hold lands on its rect. If
 * the release is still inside, it calls AudioMixerManager.SFXVolumeUp followed by
 * SettingManager.UpdateSFXDots, and otherwise it only disarms.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only reacts in GAME_SETTINGS_PAGE, which ButtonSettings sets after opening the settings page.
/// </summary>
public class ButtonSFXUp : Button
{
	private GameManager m_GameManager;
	private InputManager m_InputManager;
	private AudioMixerManager m_AudioMixerManager;
	private SettingManager m_SettingManager;

	public GameObject m_HoldImage;
	
	void Start()
	{
		m_GameManager = GameManager.instance;
		m_InputManager = m_GameManager.m_InputManager;
		m_AudioMixerManager = m_GameManager.m_AudioMixerManager;
		m_SettingManager = m_GameManager.m_SettingManager;
	}

	void LateUpdate()
	{
		if (m_GameManager.m_GameState != GameManager.GAME_SETTINGS_PAGE) { return; }

		CheckFinger();
	}

	void CheckFinger()
	{
		switch (m_InputManager.m_State)
		{
			case InputManager.IS_HOLD:
				if (CheckRect(m_InputManager.m_Finger))
				{
					m_Mode = Button.MODE_HOLD;
					m_HoldImage.SetActive(true);
					EatInput();
				}
				break;

			case InputManager.IS_RELEASE:
				// A release is ignored unless a hold over the rect armed the button first.
				if (m_Mode == Button.MODE_HOLD)
				{
					if (CheckRect(m_InputManager.m_Finger))
					{
						m_Mode = Button.MODE_IDLE;
						m_HoldImage.SetActive(false);
						m_AudioMixerManager.SFXVolumeUp();
						// Placed after SFXVolumeUp so the dot refresh follows the change it is
						// meant to show.
						m_SettingManager.UpdateSFXDots();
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

			default:
				print("ERROR: CheckFinger() hit default");
				break;
		}
	}
}
