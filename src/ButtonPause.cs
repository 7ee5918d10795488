/*
 * Turns a touch on this button into a pause request while the game is running. A touch held over
 * the button enters hold mode and shows m_HoldImage. A later release pauses the game only if the
 * finger is still over the button; a release elsewhere just cancels the hold. Start caches the
 * managers from GameManager.instance, which must already exist. Each LateUpdate then passes the
 * current input state to CheckFinger.
 */
using UnityEngine;

public class ButtonPause : Button
{
    GameManager m_GameManager;
    InputManager m_InputManager;

    public GameObject m_HoldImage;

    void Start()
    {
        m_GameManager = GameManager.instance;
        m_InputManager = m_GameManager.m_InputManager;
    }

    void LateUpdate()
    {
        // Acts only in GAME_ON; in any other state m_Mode keeps its last value.
        if(m_GameManager.m_GameState!=GameManager.GAME_ON)
        {
            return;
        }

        // Set from the player rig's current y position every frame, before CheckFinger runs.
        m_OffsetY = m_GameManager.m_PlayerController.m_Rig.position.y;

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
                // A release counts only after a hold began on this button, so releasing a press
                // that started elsewhere does nothing.
                if(m_Mode==Button.MODE_HOLD)
                {
                    if(CheckRect(m_InputManager.m_Finger))
                    {                        
                        m_Mode = Button.MODE_IDLE;
                        m_HoldImage.SetActive(false);

                        m_GameManager.Pause();

                        EatInput();
                    }
                    else
                    {
                        // Released outside the button: the hold is cancelled without pausing, and
                        // the input is still consumed.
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
                print("ERROR: CheckFinger() hit default");
            }
            break;
        }
    }
}
