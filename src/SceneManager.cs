using UnityEngine;

/// <summary>
/// The main page's opening scene. Its "Start" clip throws the box and calls CallGameStart through
/// the AnimatorEventController on the same object.
/// </summary>
public class SceneManager : MonoBehaviour
{
    public GameObject m_Scene;

    public void PlayStartAnimation()
    {
        m_Scene.GetComponent<Animator>().Play("Start");
    }

    /// <summary>
    /// Shows the scene again for the next run, which StartAnimationToOn hid.
    /// </summary>
    public void Init()
    {
        m_Scene.SetActive(true);
        m_Scene.GetComponent<Animator>().Play("Idle");
    }
}
