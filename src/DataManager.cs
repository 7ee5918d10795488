/*
 * Keeps the copy of saved progress and settings that the save system reads and writes.
 * DataManagerStart caches the managers and then loads. Saved GameData is copied into the fields,
 * and SyncData pushes them out to coins, oil, score, feathers, achievements, audio and merch.
 * SaveGameData builds a GameData from this object, so managers must write their values back here
 * first, as CoinManager does for m_Coin.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
	public int m_Coin;
	public int m_Oil;
	public int m_BestScore;
	public int m_GoldenFeatherCount;

	public int m_BGMVolumeLevel;
	public int m_SFXVolumeLevel;

	// Achievement
	public int m_TotalScore;
	public int m_TotalRed;
	public int m_NumOfMatches;
	public int m_NumOfTreeHits;
	public int m_MoneySpent;
	public int m_NumOfHPDeath;

	// Merch Status
	public int m_MerchStatusWorkshopVacuum;
	public int m_MerchStatusWorkshopMonster;
	public int m_MerchStatusWorkshopBird;
	public int m_MerchStatusClosetAnimeEye;
	public int m_MerchStatusClosetMustache;
	public int m_MerchStatusClosetAnimeFace;

	private SaveLoadManager m_SaveLoadManager;
	private CoinManager m_CoinManager;
	private OilManager m_OilManager;
	private ScoreManager m_ScoreManager;
	private MerchManager m_MerchManager;
	private ExtraLifeManager m_ExtraLifeManager;
	private AchievementManager m_AchievementManager;
	private AudioMixerManager m_AudioMixerManager;

    public void DataManagerStart()
    {
		GameManager gameManager = GameManager.instance;
		m_SaveLoadManager = gameManager.m_SaveLoadManager;
		m_CoinManager = gameManager.m_CoinManager;
		m_OilManager = gameManager.m_OilManager;
		m_ScoreManager = gameManager.m_ScoreManager;
		m_MerchManager = gameManager.m_MerchManager;
		m_ExtraLifeManager = gameManager.m_ExtraLifeManager;
		m_AchievementManager = gameManager.m_AchievementManager;
		m_AudioMixerManager = gameManager.m_AudioMixerManager;
		// Loading comes last because SyncData uses every reference cached above.
		LoadGameData();
    }

    void SyncData()
    {
		m_CoinManager.UpdateCoin(m_Coin);
		m_OilManager.UpdateOil(m_Oil);
		m_ScoreManager.UpdateBestScore(m_BestScore);
		m_ExtraLifeManager.UpdateGoldenFeather(m_GoldenFeatherCount);
		m_AchievementManager.SyncData(m_TotalScore, m_TotalRed, m_NumOfMatches, m_NumOfTreeHits, m_MoneySpent, m_NumOfHPDeath);
		// The SFX level is passed first and the BGM level second.
		m_AudioMixerManager.SyncData(m_SFXVolumeLevel, m_BGMVolumeLevel);
		// The arguments go closet first, then workshop, unlike the field order here. They must
		// line up with the parameters of MerchManager.SyncData.
		m_MerchManager.SyncData(m_MerchStatusClosetAnimeEye, m_MerchStatusClosetMustache, m_MerchStatusClosetAnimeFace, m_MerchStatusWorkshopVacuum, m_MerchStatusWorkshopMonster, m_MerchStatusWorkshopBird);
    }

    public void LoadGameData()
    {
    	GameData data = m_SaveLoadManager.Load();
		// With no saved data, LoadNewGame hands the starting values set on this object to the
		// managers.
		if (data == null)
		{
			LoadNewGame();
		}
		else
		{
			m_Coin = data.m_Coin;
			m_Oil = data.m_Oil;
			m_BestScore = data.m_BestScore;
			m_GoldenFeatherCount = data.m_GoldenFeatherCount;
			m_SFXVolumeLevel = data.m_SFXVolumeLevel;
			m_BGMVolumeLevel = data.m_BGMVolumeLevel;

			// Achievements
			m_TotalScore = data.m_TotalScore;
			m_TotalRed = data.m_TotalRed;
			m_NumOfMatches = data.m_NumOfMatches;
			m_NumOfTreeHits = data.m_NumOfTreeHits;
			m_MoneySpent = data.m_MoneySpent;
			m_NumOfHPDeath = data.m_NumOfHPDeath;

			// Merch Status
			m_MerchStatusWorkshopVacuum = data.m_MerchStatusWorkshopVacuum;
			m_MerchStatusWorkshopMonster = data.m_MerchStatusWorkshopMonster;
			m_MerchStatusWorkshopBird = data.m_MerchStatusWorkshopBird;
			m_MerchStatusClosetAnimeEye = data.m_MerchStatusClosetAnimeEye;
			m_MerchStatusClosetMustache = data.m_MerchStatusClosetMustache;
			m_MerchStatusClosetAnimeFace = data.m_MerchStatusClosetAnimeFace;

			// Runs only after every field is overwritten, so managers never see a mix of saved and
			// starting values.
			SyncData();
		}
    }

	void LoadNewGame()
	{
		SyncData();
	}

	public void SaveGameData()
	{
		// Any field that its manager has not yet updated is saved with its loaded or starting
		// value.
		GameData data = new GameData(this);
		m_SaveLoadManager.Save(data);
	}
}
