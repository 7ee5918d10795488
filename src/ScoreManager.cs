using UnityEngine;

/// <summary>
/// The score is the whole units the rig has fallen this run. A score above the best becomes the
/// best and is written into DataManager, as CoinManager does with m_Coin.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    public int m_Score;
    public int m_BestScore;

    private PlayerController m_PlayerController;
    private DataManager m_DataManager;

    void Start()
    {
        m_PlayerController = GameManager.instance.m_PlayerController;
        m_DataManager = GameManager.instance.m_DataManager;
    }

    public void Init()
    {
        m_Score = 0;
    }

    /// <summary>
    /// Sets the best as loaded; nothing is written back to DataManager.
    /// </summary>
    public void UpdateBestScore(int s)
    {
        m_BestScore = s;
    }

    void Update()
    {
        if (GameManager.instance.m_GameState != GameManager.GAME_ON) return;

        m_Score = (int)m_PlayerController.GetPlayerDistance();
        if (m_Score > m_BestScore)
        {
            m_BestScore = m_Score;
            m_DataManager.m_BestScore = m_BestScore;
        }
    }
}
