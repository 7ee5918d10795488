/*
 * Removes one piece of merch on the store page. LateUpdate runs CheckFinger only in that state. A
 * hold over the rect arms the button and shows the hold image. A release inside passes m_MerchName
 * to StoreManager.Unequip, while a release outside only disarms.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only reacts in GAME_STORE_PAGE, which ButtonShop sets.
/// </summary>
public class ButtonUnequip : Button
{
	private GameManager m_GameManager;
	private InputManager m_InputManager;
	private StoreManager m_StoreManager;

	public GameObject m_HoldImage;
	/// <summary>
	/// Public, so each placed button can carry its own item name. It is the only argument
	/// StoreManager.Unequip receives.
	/// </summary>
	public string m_MerchName;

	void Start()
	{
		m_GameManager = GameManager.instance;
		m_InputManager = m_GameManager.m_InputManager;
		m_StoreManager = m_GameManager.m_StoreManager;
	}

	void LateUpdate()
	{
		if (m_GameManager.m_GameState != GameManager.GAME_STORE_PAGE) { return; }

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
						m_StoreManager.Unequip(m_MerchName);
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
