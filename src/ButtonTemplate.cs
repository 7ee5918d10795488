using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Press and release tracking with no action attached. A matching release only hides the hold
/// image. It listens in GAME_OVER_ANIMATION.
/// </summary>
public class ButtonTemplate : Button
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
		if (m_GameManager.m_GameState != GameManager.GAME_OVER_ANIMATION) { return; }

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
