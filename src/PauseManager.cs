using UnityEngine;

public class PauseManager : MonoBehaviour
{
    /// <summary>
    /// Pause and resume buttons toggled by other code.
    /// </summary>
    public GameObject m_PauseButton;
    public GameObject m_ResumeButton;
}
