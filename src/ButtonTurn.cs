using UnityEngine;

/// <summary>
/// Run control (GAME_ON). Every press inside the rect turns the player at once; it has no hold or
/// release handling.
/// </summary>
public class ButtonTurn : Button
{
    private GameManager m_GameManager;
    private InputManager m_InputManager;
    private PlayerController m_PlayerController;

    private void Start()
    {
        m_GameManager = GameManager.instance;
        m_InputManager = m_GameManager.m_InputManager;
        m_PlayerController = m_GameManager.m_PlayerController;
    }

    private void LateUpdate()
    {
        if (m_GameManager.m_GameState != GameManager.GAME_ON)
            return;

        CheckFinger();
    }

    void CheckFinger()
    {
        if (m_InputManager.m_State == InputManager.IS_HOLD)
        {
            if (CheckRect(m_InputManager.m_Finger))
            {
                m_PlayerController.Turn();
                EatInput();
            }
        }
    }
}
