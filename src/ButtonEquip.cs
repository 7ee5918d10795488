/*
 * Uses the shared hold-then-release flow. A release inside passes m_MerchName to
 * StoreManager.Equip, which does the equipping; a release outside only clears the hold.
 */
using UnityEngine;

/// <summary>
/// Wardrobe button in GAME_STORE_PAGE that equips m_MerchName through StoreManager on release
/// inside.
/// </summary>
public class ButtonEquip : Button
{
    private GameManager m_GameManager;
    private InputManager m_InputManager;
    private StoreManager m_StoreManager;

    public GameObject m_HoldImage;
    /// <summary>
    /// Passed unchanged to StoreManager.Equip; it has to match an item name that StoreManager
    /// knows.
    /// </summary>
    public string m_MerchName;

    private void Start()
    {
        m_GameManager = GameManager.instance;
        m_InputManager = m_GameManager.m_InputManager;
        m_StoreManager = m_GameManager.m_StoreManager;
    }

    private void LateUpdate()
    {
        if (m_GameManager.m_GameState != GameManager.GAME_STORE_PAGE)
            return;

        CheckFinger();

    }

    void CheckFinger()
    {
        switch (m_InputManager.m_State)
        {
            case InputManager.IS_HOLD:
                // A hold inside claims the press; holds elsewhere are left alone.
                if (CheckRect(m_InputManager.m_Finger))
                {
                    m_Mode = Button.MODE_HOLD;
                    m_HoldImage.SetActive(true);
                    EatInput();
                }
                break;

            case InputManager.IS_RELEASE:
                // Releases without an earlier hold on this button are ignored and not eaten.
                if (m_Mode == Button.MODE_HOLD)
                {
                    if (CheckRect(m_InputManager.m_Finger))
                    {
                        m_Mode = Button.MODE_IDLE;
                        m_HoldImage.SetActive(false);
                        // Runs once per release, after the mode has been reset.
                        m_StoreManager.Equip(m_MerchName);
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

            // Prints an error for states other than the three handled.
            default:
                print("ERROR: CheckFinger() hit default");
                break;
        }
    }
}
