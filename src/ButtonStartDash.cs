/*
 * Sells a start dash for coins while the start animation plays. LateUpdate runs CheckFinger only
 * in that state, and a hold over the rect arms the button. If enough coins are held, a release
 * inside activates the dash through StartDashManager, takes m_DashPrice from CoinManager and
 * saves.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only reacts in GAME_START_ANIMATION. It buys a start dash with coins.
/// </summary>
public class ButtonStartDash : Button
{
	private GameManager m_GameManager;
	private InputManager m_InputManager;
	private StartDashManager m_StartDashManager;

	public GameObject m_HoldImage;
	
	void Start()
	{
		m_GameManager = GameManager.instance;
		m_InputManager = m_GameManager.m_InputManager;
		m_StartDashManager = m_GameManager.m_StartDashManager;
	}

	void LateUpdate()
	{
		if (m_GameManager.m_GameState != GameManager.GAME_START_ANIMATION) { return; }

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
						// An exact balance is enough: 30 coins with a price of 30 buys the dash
						// and leaves 0. Below the price, the release only disarms.
						if (m_GameManager.m_CoinManager.m_Coin >= m_StartDashManager.m_DashPrice)
						{
							m_StartDashManager.ActivateStartDash();
							m_GameManager.m_CoinManager.ReduceCoin(m_StartDashManager.m_DashPrice);
							m_GameManager.m_DataManager.SaveGameData();
						}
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
