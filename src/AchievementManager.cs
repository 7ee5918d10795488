/*
 * Keeps achievement counters for score, red count, matches, tree hits, money spent and HP deaths,
 * and copies every change into the matching DataManager field. SyncData sets all six at once, and
 * each Add method raises one counter and mirrors the new total.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
    public int m_TotalScore;
    public int m_TotalRed;
    public int m_NumOfMatches;
    public int m_NumOfTreeHits;
    public int m_MoneySpent;
    public int m_NumOfHPDeath;
    private DataManager m_DataManager;

    private void Start()
    {
        m_DataManager = GameManager.instance.m_DataManager;
    }

    /// <summary>
    /// Overwrites all six counters and does not write to DataManager, so the next Add call is the
    /// first thing that pushes these values there.
    /// </summary>
    public void SyncData(int totalScore, int totalRed, int numOfMatches, int numOfTreeHits, int moneySpent, int numOfHPDeath)
    {
        m_TotalScore = totalScore;
        m_TotalRed = totalRed;
        m_NumOfMatches = numOfMatches;
        m_NumOfTreeHits = numOfTreeHits;
        m_MoneySpent = moneySpent;
        m_NumOfHPDeath = numOfHPDeath;
    }

    /// <summary>
    /// Adds n and copies the total into DataManager. This needs Start to have run, since
    /// m_DataManager is set there. SaveGameData is not called here or in the other Add methods.
    /// </summary>
    public void TotalScoreAdd(int n)
    {
        m_TotalScore += n;
        m_DataManager.m_TotalScore = m_TotalScore;
    }

    public void TotalRedAdd(int n)
    {
        m_TotalRed += n;
        m_DataManager.m_TotalRed = m_TotalRed;
    }

    public void NumOfMatchesAdd()
    {
        m_NumOfMatches += 1;
        m_DataManager.m_NumOfMatches = m_NumOfMatches;
    }

    public void NumOfTreeHitsAdd()
    {
        m_NumOfTreeHits += 1;
        m_DataManager.m_NumOfTreeHits = m_NumOfTreeHits;
    }

    public void MoneySpentAdd(int n)
    {
        m_MoneySpent += n;
        m_DataManager.m_MoneySpent = m_MoneySpent;
    }

    public void NumOfHPDeathAdd()
    {
        m_NumOfHPDeath += 1;
        m_DataManager.m_NumOfHPDeath = m_NumOfHPDeath;
    }
}
