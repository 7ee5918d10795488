/*
 * Uses the shared hold-then-release flow and, on a release inside, calls
 * GameManager.OverReadyToStartAnimation. GameManager makes any change of state, and this button is
 * active only in GAME_OVER_READY.
 */
using UnityEngine;

/// <summary>
/// Ready-screen button (GAME_OVER_READY) that fires on release. A press inside shows the hold
/// image; a release inside starts the start animation; a release outside only cancels.
/// </summary>
public class ButtonReady : Button
{
    private GameManager m_GameManager;
    private InputManager m_InputManager;

    public GameObject m_HoldImage;

    private void Start()
    {
        m_GameManager = GameManager.instance;
        m_InputManager = m_GameManager.m_InputManager;
    }

    private void LateUpdate()
    {
        if (m_GameManager.m_GameState != GameManager.GAME_OVER_READY)
            return;

        CheckFinger();
    }

    void CheckFinger()
    {
        switch (m_InputManager.m_State)
        {
            case InputManager.IS_HOLD:
                // A hold outside the rect is not eaten and stays for other handlers.
                if (CheckRect(m_InputManager.m_Finger))
                {
                    m_Mode = Button.MODE_HOLD;
                    m_HoldImage.SetActive(true);
                    EatInput();
                }
                break;

            case InputManager.IS_RELEASE:
                // A release with no hold on this button is ignored.
                if (m_Mode == Button.MODE_HOLD)
                {
                    if ( CheckRect(m_InputManager.m_Finger) )
                    {
                        m_Mode = Button.MODE_IDLE;
                        m_HoldImage.SetActive(false);
                        // The mode is cleared first, so a later release cannot start the animation
                        // a second time.
                        m_GameManager.OverReadyToStartAnimation();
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
