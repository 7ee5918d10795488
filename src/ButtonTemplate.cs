/*
 * Carries the shared hold-and-release pattern with nothing bound to it. During the game-over
 * animation, LateUpdate calls CheckFinger. A hold over the rect arms the button and shows the hold
 * image. The next release hides the image and disarms, wherever the finger lifts.
 */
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

	/// <summary>
	/// To bind an action, call it in the inside-rect release branch before EatInput, as the sibling
	/// buttons do.
	/// </summary>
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
