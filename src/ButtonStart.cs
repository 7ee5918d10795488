using UnityEngine;

/// <summary>
/// Main-page button (GAME_MAIN_PAGE) that acts on press, not release. It starts the start animation
/// immediately.
/// </summary>
public class ButtonStart : Button
{
    private GameManager m_GameManager;
    private InputManager m_InputManager;

    private void Start()
    {
        m_GameManager = GameManager.instance;
        m_InputManager = m_GameManager.m_InputManager;
    }

    private void LateUpdate()
    {
        if (m_GameManager.m_GameState != GameManager.GAME_MAIN_PAGE)
            return;

        CheckFinger();

    }

    void CheckFinger()
    {
        if (m_InputManager.m_State == InputManager.IS_HOLD)
        {
            if (CheckRect(m_InputManager.m_Finger))
            {
                m_GameManager.MainPageToStartAnimation();
                EatInput();
            }
        }
    }
}
