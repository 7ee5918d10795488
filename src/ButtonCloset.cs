/*
 * Store tab button with the shared hold-then-release flow. A release inside calls
 * NavigationManager.OpenClosetTab, and a release outside only cancels.
 */
using UnityEngine;

/// <summary>
/// Opens the closet tab on release in GAME_STORE_PAGE. It stays inactive while m_Tab is
/// TAB_CLOSET.
/// </summary>
public class ButtonCloset : Button
{
    private GameManager m_GameManager;
    private InputManager m_InputManager;
    private NavigationManager m_NavigationManager;

    public GameObject m_HoldImage;

    private void Start()
    {
        m_GameManager = GameManager.instance;
        m_InputManager = m_GameManager.m_InputManager;
        m_NavigationManager = m_GameManager.m_NavigationManager;
    }

    private void LateUpdate()
    {
        // While the closet tab is showing, this button takes no input, so holds over it are not
        // eaten and remain for other handlers.
        if (m_GameManager.m_GameState != GameManager.GAME_STORE_PAGE || m_NavigationManager.m_Tab == NavigationManager.TAB_CLOSET)
            return;

        CheckFinger();

    }

    void CheckFinger()
    {
        switch (m_InputManager.m_State)
        {
            case InputManager.IS_HOLD:
                // Claims only holds inside its rect.
                if (CheckRect(m_InputManager.m_Finger))
                {
                    m_Mode = Button.MODE_HOLD;
                    m_HoldImage.SetActive(true);
                    EatInput();
                }
                break;

            case InputManager.IS_RELEASE:
                // A release counts only after a hold on this button.
                if (m_Mode == Button.MODE_HOLD)
                {
                    if (CheckRect(m_InputManager.m_Finger))
                    {
                        m_Mode = Button.MODE_IDLE;
                        m_HoldImage.SetActive(false);
                        // Switching m_Tab to the closet makes the guard above turn this button off
                        // from the next frame.
                        m_NavigationManager.OpenClosetTab();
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

            // Prints an error for states outside IS_HOLD, IS_RELEASE and IS_NORMAL.
            default:
                print("ERROR: CheckFinger() hit default");
                break;
        }
    }
}
