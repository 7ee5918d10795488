using UnityEngine;

/// <summary>
/// A bought dash drops the rig at m_DashSpeed for m_DashTime seconds of play, with the hit
/// collider off. The time counts only while the game is on.
/// </summary>
public class StartDashManager : MonoBehaviour
{
    public GameObject m_StartDashButton;
    public bool m_DashMode;
    public float m_DashSpeed;
    public int m_DashPrice;
    public float m_DashTime;

    private float m_DashTimer;

    public void ActivateStartDash()
    {
        m_DashMode = true;
        m_DashTimer = m_DashTime;
        m_StartDashButton.SetActive(false);
        GameManager.instance.m_PlayerController.m_HitCollider.SetActive(false);
    }

    void Update()
    {
        if (!m_DashMode || GameManager.instance.m_GameState != GameManager.GAME_ON) return;

        m_DashTimer -= Time.deltaTime;
        if (m_DashTimer <= 0)
        {
            EndStartDash();
        }
    }

    /// <summary>
    /// The i-frame gives the hit collider back when it ends, as EndDragonfly does.
    /// </summary>
    private void EndStartDash()
    {
        m_DashMode = false;
        GameManager.instance.m_PlayerController.StartIFrame(1f);
    }
}
