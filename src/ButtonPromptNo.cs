/*
 * Handles the No button of the store prompt while the game is in GAME_STORE_PROMPT. A touch held
 * over the button enters hold mode and shows m_HoldImage. A release over the button tells the
 * store manager that No was chosen, while a release elsewhere only cancels the hold. Start caches
 * the game, input and store managers from GameManager.instance, so these must be set up before
 * this component starts.
 */
using UnityEngine;

public class ButtonPromptNo : Button
{
    GameManager m_GameManager;
    InputManager m_InputManager;
    StoreManager m_StoreManager;

    public GameObject m_HoldImage;

    void Start()
    {
        m_GameManager = GameManager.instance;
        m_InputManager = m_GameManager.m_InputManager;
        m_StoreManager = m_GameManager.m_StoreManager;
    }

    void LateUpdate()
    {
        // Acts only in GAME_STORE_PROMPT; in any other state m_Mode keeps its last value.
        if(m_GameManager.m_GameState!=GameManager.GAME_STORE_PROMPT)
        {
            return;
        }

        CheckFinger();
    }

    void CheckFinger()
    {
        switch(m_InputManager.m_State)
        {
            case InputManager.IS_HOLD:
            {
                if(CheckRect(m_InputManager.m_Finger))
                {
                    m_Mode = Button.MODE_HOLD;
                    m_HoldImage.SetActive(true);

                    EatInput();
                }
            }
            break;

            case InputManager.IS_RELEASE:
            {
                // Ignores releases unless a hold began on this button, so a press started
                // elsewhere cannot trigger the No action.
                if(m_Mode==Button.MODE_HOLD)
                {
                    if(CheckRect(m_InputManager.m_Finger))
                    {                        
                        m_Mode = Button.MODE_IDLE;
                        m_HoldImage.SetActive(false);

                        m_StoreManager.ClickPromptNo();

                        EatInput();
                    }
                    else
                    {
                        // The finger left the button before release: reset the hold and consume
                        // the input, but skip ClickPromptNo.
                        m_Mode = Button.MODE_IDLE;
                        m_HoldImage.SetActive(false);

                        EatInput();
                    }
                }
            }
            break;

            case InputManager.IS_NORMAL:
            {
                
            }
            break;

            default:
            {
                // Reached only if InputManager.m_State holds a value outside the three handled
                // states; the message is logged and nothing else changes.
                print("ERROR: CheckFinger() hit default");
            }
            break;
        }
    }
}
