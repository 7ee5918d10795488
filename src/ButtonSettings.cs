using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Active in every game state except GAME_STORE_PROMPT and GAME_SPLASH_SCREEN.
/// </summary>
public class ButtonSettings : Button
{
	private GameManager m_GameManager;
	private InputManager m_InputManager;
	private NavigationManager m_NavigationManager;

	public GameObject m_HoldImage;
	public GameObject m_MainButton;
	public GameObject m_ShopButton;

	void Start()
	{
		m_GameManager = GameManager.instance;
		m_InputManager = m_GameManager.m_InputManager;
		m_NavigationManager = m_GameManager.m_NavigationManager;
	}

	void LateUpdate()
	{
		if (m_GameManager.m_GameState == GameManager.GAME_STORE_PROMPT || m_GameManager.m_GameState == GameManager.GAME_SPLASH_SCREEN) { return; }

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
				if (m_Mode == Button.MODE_HOLD)
				{
					if (CheckRect(m_InputManager.m_Finger))
					{
						m_Mode = Button.MODE_IDLE;
						m_HoldImage.SetActive(false);
						m_NavigationManager.OpenSettingsPage();
						m_MainButton.SetActive(true);
						m_ShopButton.SetActive(true);
						// Hiding itself stops its own LateUpdate. GAME_SETTINGS_PAGE is the one the SFX up
						// and down buttons listen for, so it must be set here.
						gameObject.SetActive(false);
						GameManager.instance.m_GameState = GameManager.GAME_SETTINGS_PAGE;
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
