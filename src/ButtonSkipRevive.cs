/*
 * Lets the player decline a revive during the game-over animation. Like ButtonRevive, it refreshes
 * m_OffsetY from the player rig before running CheckFinger. A hold inside the rect arms the button
 * and shows the hold image. A release inside calls ReviveManager.SkipRevive, while a release
 * outside only hides the image and disarms.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shares GAME_OVER_ANIMATION with ButtonRevive. Releasing inside CheckRect calls
/// ReviveManager.SkipRevive.
/// </summary>
public class ButtonSkipRevive : Button
{
	private GameManager m_GameManager;
	private InputManager m_InputManager;
	private ReviveManager m_ReviveManager;

	public GameObject m_HoldImage;
	
	void Start()
	{
		m_GameManager = GameManager.instance;
		m_InputManager = m_GameManager.m_InputManager;
		m_ReviveManager = m_GameManager.m_ReviveManager;
	}

	void LateUpdate()
	{
		if (m_GameManager.m_GameState != GameManager.GAME_OVER_ANIMATION) { return; }

		// Updated every frame before CheckFinger, so the checks use the rig's present height.
		m_OffsetY = m_GameManager.m_PlayerController.m_Rig.position.y;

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
				// A release is ignored unless this button was armed by a hold.
				if (m_Mode == Button.MODE_HOLD)
				{
					if (CheckRect(m_InputManager.m_Finger))
					{
						m_Mode = Button.MODE_IDLE;
						m_HoldImage.SetActive(false);
						m_ReviveManager.SkipRevive();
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
