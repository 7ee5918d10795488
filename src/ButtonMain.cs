/*
 * Return-to-main button using the hold-then-release flow. A release inside opens the main page,
 * turns on the settings and shop buttons, hides this button and sets GAME_MAIN_PAGE. A release
 * outside only cancels the hold.
 */
using UnityEngine;

/// <summary>
/// Return-to-main button, active in every state except GAME_STORE_PROMPT and GAME_SPLASH_SCREEN.
/// </summary>
public class ButtonMain : Button
{

    private GameManager m_GameManager;
    private InputManager m_InputManager;
    private NavigationManager m_NavigationManager;
    public GameObject m_HoldImage;

    public GameObject m_SettingsButton;
    public GameObject m_ShopButton;


    private void Start()
    {
        m_GameManager = GameManager.instance;
        m_InputManager = m_GameManager.m_InputManager;
        m_NavigationManager = m_GameManager.m_NavigationManager;
    }

    private void LateUpdate()
    {
        // The input check still runs in every other state, GAME_ON included, so holds inside its
        // rect are eaten whenever this object is active.
        if (m_GameManager.m_GameState == GameManager.GAME_STORE_PROMPT || m_GameManager.m_GameState == GameManager.GAME_SPLASH_SCREEN)
            return;

        CheckFinger();

    }

    void CheckFinger()
    {
        switch (m_InputManager.m_State)
        {
            case InputManager.IS_HOLD:
                // Claims holds inside its rect and shows the pressed image.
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
                        m_NavigationManager.OpenMainPage();
                        // Turns the settings and shop buttons back on when returning to the main
                        // page.
                        m_SettingsButton.SetActive(true);
                        m_ShopButton.SetActive(true);
                        // An inactive object gets no LateUpdate, so this button stops taking input
                        // until something activates it again. The rest of this method still runs
                        // this frame.
                        gameObject.SetActive(false);
                        // GAME_MAIN_PAGE is the one ButtonStart listens in.
                        GameManager.instance.m_GameState = GameManager.GAME_MAIN_PAGE;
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

            // Prints an error for any state outside the three handled.
            default:
                print("ERROR: CheckFinger() hit default");
                break;
        }
    }
}
