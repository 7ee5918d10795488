/*
 * Button that works only during GAME_OVER_ANIMATION. After a hold inside, a release inside calls
 * GameManager.OverAnimationToOverPage, the same call that AnimatorEventController.CallGameOver
 * makes from an animation event. A release outside only cancels.
 */
using UnityEngine;

public class ButtonGameOver : Button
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
        if (m_GameManager.m_GameState != GameManager.GAME_OVER_ANIMATION)
            return;

        // Uses the player rig's current y as the vertical offset for CheckRect. It is read every
        // frame, so the hit test follows the rig while it moves.
        m_OffsetY = m_GameManager.m_PlayerController.m_Rig.position.y;

        CheckFinger();

    }

    void CheckFinger()
    {
        switch (m_InputManager.m_State)
        {
            case InputManager.IS_HOLD:
                // Claims the hold only if the offset finger point lies in the rect.
                if (CheckRect(m_InputManager.m_Finger))
                {
                    m_Mode = Button.MODE_HOLD;
                    m_HoldImage.SetActive(true);
                    EatInput();
                }
                break;
       
            case InputManager.IS_RELEASE:
                // A release counts only if this button took the hold.
                if (m_Mode == Button.MODE_HOLD)
                {
                    if (CheckRect(m_InputManager.m_Finger))
                    {
                        m_Mode = Button.MODE_IDLE;
                        m_HoldImage.SetActive(false);
                        m_GameManager.OverAnimationToOverPage();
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

            // Prints an error for an unexpected input state.
            default:
                print("ERROR: CheckFinger() hit default");
                break;
        }
    }
}
