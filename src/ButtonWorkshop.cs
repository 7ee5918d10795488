using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches the store page to its upgrade tab. LateUpdate skips CheckFinger unless the store page
/// is open and m_Tab is not TAB_WORKSHOP. CheckFinger arms the button on a hold over its rect. On a
/// release still inside, it calls NavigationManager.OpenUpgradeTab, and otherwise it only disarms.
/// </summary>
public class ButtonWorkshop : Button
{
	private GameManager m_GameManager;
	private InputManager m_InputManager;
	private NavigationManager m_NavigationManager;

	public GameObject m_HoldImage;
	
	void Start()
	{
		// GameManager.instance must be set before this Start runs. The three references are cached
		// once and never refreshed.
		m_GameManager = GameManager.instance;
		m_InputManager = m_GameManager.m_InputManager;
		m_NavigationManager = m_GameManager.m_NavigationManager;
	}

	void LateUpdate()
	{
		// Skipped outside GAME_STORE_PAGE and while m_Tab is TAB_WORKSHOP.
		if (m_GameManager.m_GameState != GameManager.GAME_STORE_PAGE || m_NavigationManager.m_Tab == NavigationManager.TAB_WORKSHOP) { return; }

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
						m_NavigationManager.OpenUpgradeTab();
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
