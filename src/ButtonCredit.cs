/*
 * Follows the common hold-then-release pattern. A release inside opens the credit page through
 * NavigationManager, turns m_SettingsButton back on and switches the game state. A release outside
 * only cancels the hold.
 */
using UnityEngine;

/// <summary>
/// Settings-page button (GAME_SETTINGS_PAGE) that opens the credit page on release inside.
/// </summary>
public class ButtonCredit : Button
{
    private GameManager m_GameManager;
    private InputManager m_InputManager;
    private NavigationManager m_NavigationManager;

    public GameObject m_HoldImage;
    public GameObject m_SettingsButton;

    private void Start()
    {
        m_GameManager = GameManager.instance;
        m_InputManager = m_GameManager.m_InputManager;
        m_NavigationManager = m_GameManager.m_NavigationManager;
    }

    private void LateUpdate()
    {
        if (m_GameManager.m_GameState != GameManager.GAME_SETTINGS_PAGE)
            return;

        CheckFinger();
    }

    void CheckFinger()
    {
        switch (m_InputManager.m_State)
        {
            case InputManager.IS_HOLD:
                // Holds outside the rect are not eaten, so other settings buttons still see them.
                if (CheckRect(m_InputManager.m_Finger))
                {
                    m_Mode = Button.MODE_HOLD;
                    m_HoldImage.SetActive(true);
                    EatInput();
                }
                break;

            case InputManager.IS_RELEASE:
                // A release is acted on only after this button took the hold.
                if (m_Mode == Button.MODE_HOLD)
                {
                    if (CheckRect(m_InputManager.m_Finger))
                    {
                        m_Mode = Button.MODE_IDLE;
                        m_HoldImage.SetActive(false);
                        // The page is opened before the state changes. The state change is what
                        // stops this button, since LateUpdate only runs its check on the settings
                        // page.
                        m_NavigationManager.OpenCreditPage();
                        // Shows m_SettingsButton again as part of leaving the settings page.
                        m_SettingsButton.SetActive(true);
                        // Moving to GAME_CREDIT_PAGE stops the GAME_SETTINGS_PAGE buttons, including
                        // this one, from reacting on the credit page.
                        GameManager.instance.m_GameState = GameManager.GAME_CREDIT_PAGE;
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

            // Prints an error for an unknown input state.
            default:
                print("ERROR: CheckFinger() hit default");
                break;
        }
    }
}
