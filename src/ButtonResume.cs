using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only reacts in GAME_PAUSE. A press that starts and ends inside CheckRect calls
/// GameManager.Resume.
/// </summary>
public class ButtonResume : Button
{
	private GameManager m_GameManager;
	private InputManager m_InputManager;

	public GameObject m_HoldImage;
	
	void Start()
	{
		m_GameManager = GameManager.instance;
		m_InputManager = m_GameManager.m_InputManager;
	}

	void LateUpdate()
	{
		if (m_GameManager.m_GameState != GameManager.GAME_PAUSE) { return; }

		// Refreshed from the player rig's height every frame before CheckFinger, so this frame's
		// check sees the current value.
		m_OffsetY = m_GameManager.m_PlayerController.m_Rig.position.y;

		CheckFinger();
	}

	void CheckFinger()
	{
		switch (m_InputManager.m_State)
		{
			case 1: // Just started
				if (CheckRect(m_InputManager.m_Finger))
				{
					m_Mode = 1;
					m_HoldImage.SetActive(true);
					EatInput();
				}
				break;

			case 2: // Ended
				if (m_Mode == 1)
				{
					if (CheckRect(m_InputManager.m_Finger))
					{
						m_Mode = 0;
						m_HoldImage.SetActive(false);
						m_GameManager.Resume();
						EatInput();
					}
					else
					{
						m_Mode = 0;
						m_HoldImage.SetActive(false);
						EatInput();
					}
				}
				break;

			case 0: // Idle
				break;

			default:
				print("ERROR: CheckFinger() hit default");
				break;
		}
	}
}
