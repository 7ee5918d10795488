/*
 * A flat snapshot of the persistent values held by DataManager. Its constructor copies them field
 * by field, so the result can be serialized apart from the live manager.
 */
using UnityEngine;

/// <summary>
/// Marking the class serializable lets Unity serialization, such as JsonUtility, write and read its
/// public int fields.
/// </summary>
[System.Serializable]
public class GameData
{
    public int m_Coin;
    public int m_Oil;
    public int m_BestScore;
    public int m_GoldenFeatherCount;
    public int m_BGMVolumeLevel;
    public int m_SFXVolumeLevel;
    public int m_TotalScore;
    public int m_TotalRed;
    public int m_NumOfMatches;
    public int m_NumOfTreeHits;
    public int m_MoneySpent;
    public int m_NumOfHPDeath;
    public int m_MerchStatusWorkshopVacuum;
    public int m_MerchStatusWorkshopMonster;
    public int m_MerchStatusWorkshopBird;
    public int m_MerchStatusClosetAnimeEye;
    public int m_MerchStatusClosetMustache;
    public int m_MerchStatusClosetAnimeFace;

    /// <summary>
    /// Takes the values as they are at construction; because they are ints, later changes in
    /// DataManager do not reach this object. A new persistent value must be added both as a field
    /// and in this constructor to be carried along.
    /// </summary>
    public GameData(DataManager dm)
    {
        m_Coin = dm.m_Coin;
        m_Oil = dm.m_Oil;
        m_BestScore = dm.m_BestScore;
        m_GoldenFeatherCount = dm.m_GoldenFeatherCount;
        m_BGMVolumeLevel = dm.m_BGMVolumeLevel;
        m_SFXVolumeLevel = dm.m_SFXVolumeLevel;
        m_TotalScore = dm.m_TotalScore;
        m_TotalRed = dm.m_TotalRed;
        m_NumOfMatches = dm.m_NumOfMatches;
        m_NumOfTreeHits = dm.m_NumOfTreeHits;
        m_MoneySpent = dm.m_MoneySpent;
        m_NumOfHPDeath = dm.m_NumOfHPDeath;
        m_MerchStatusWorkshopVacuum = dm.m_MerchStatusWorkshopVacuum;
        m_MerchStatusWorkshopMonster = dm.m_MerchStatusWorkshopMonster;
        m_MerchStatusWorkshopBird = dm.m_MerchStatusWorkshopBird;
        m_MerchStatusClosetAnimeEye = dm.m_MerchStatusClosetAnimeEye;
        m_MerchStatusClosetMustache = dm.m_MerchStatusClosetMustache;
        m_MerchStatusClosetAnimeFace = dm.m_MerchStatusClosetAnimeFace;
    }
}
