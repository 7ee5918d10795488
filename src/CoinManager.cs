/*
 * Tracks the coin balance and a combo that sets the points for the next collect. AddCoin and
 * ReduceCoin redraw the text and copy the balance into DataManager. TriggerCombo raises
 * m_NextPoints toward m_NPMax and restarts a timer that Update runs down only in GAME_ON. GetNP
 * adds the Opportunist bonus at low HP, and the item methods shift these limits until Init or
 * ClearItemEffect resets them.
 */
using UnityEngine;
using TMPro;

public class CoinManager : MonoBehaviour
{
	public int m_Coin;
	public int m_CoinCollected;
    public TextMeshPro m_CoinText;
	public TextController m_CoinTextController;

	// Combo
	public float m_ComboTime;
	public float m_ComboTimer;
	public int m_NextPoints; // Next point collects
	public int m_NPDefault;
	public int m_NPBase;
	public int m_NPIncreament;
	public int m_NPMaxDefault;
	public int m_NPMax;

	private DataManager m_DataManager;
	private HPManager m_HPManager;
	private ScoreManager m_ScoreManager;

	// Coin Prefab
	public GameObject m_CoinCopperPrefab;
	public GameObject m_CoinSilverPrefab;
	public GameObject m_CoinGoldPrefab;

	// Opportunist
	public bool m_Opportunist;
	public int m_OpportunistIncreament;
	public float m_OpportunistTriggerRatio;

	// Crit
	public bool m_Crit;
	public int m_CritChance;

	public void Init()
	{
		m_NPBase = m_NPDefault;
		m_NextPoints = m_NPBase;
		m_ComboTimer = 0;
		m_Opportunist = false;
		m_NPMax = m_NPMaxDefault;
		m_Crit = false;
		m_CoinCollected = 0;
	}

	public void CoinManagerStart()
	{
		m_DataManager = GameManager.instance.m_DataManager;
		m_HPManager = GameManager.instance.m_HPManager;
		m_ScoreManager = GameManager.instance.m_ScoreManager;
		Init();
	}

    void Update()
    {
		if (GameManager.instance.m_GameState != GameManager.GAME_ON) { return; }

		ReduceComboTimer();
    }

	public void UpdateCoin(int c)
	{
		m_Coin = c;
		UpdateCoinText();
	}

	void UpdateCoinText()
	{
		m_CoinText.text = m_Coin.ToString();
	}

	public void AddCoin(int c)
	{
		UpdateCoin(m_Coin + c);
		m_DataManager.m_Coin = m_Coin;
		m_CoinCollected += c;
		m_CoinTextController.StartExpand(1, 1f, 1.3f, 4f, true);
	}

	public int GetNP()
	{
		int res;
		// For example, with m_MaxHP 100 and a ratio of 0.25, the bonus applies at HP 25 or less.
		// The bonus is returned, not stored in m_NextPoints.
		if (m_Opportunist == true && m_HPManager.m_HP <= (m_HPManager.m_MaxHP * m_OpportunistTriggerRatio))
		{
			res = m_NextPoints + m_OpportunistIncreament;
		}
		else
		{
			res = m_NextPoints;
		}
		return res;
	}

	public void ReduceCoin(int c)
	{
		UpdateCoin(m_Coin - c);
		m_DataManager.m_Coin = m_Coin;
	}

	public void TriggerCombo()
	{
		// Each trigger restarts the full window and adds one capped step. Starting from 1 with
		// step 2 and max 6, the value goes 3, 5, 6, 6.
		m_ComboTimer = m_ComboTime;
		m_NextPoints =  m_NextPoints + m_NPIncreament;
		if (m_NextPoints > m_NPMax) { m_NextPoints = m_NPMax; }
	}

	void ReduceComboTimer()
	{
		m_ComboTimer -= Time.deltaTime;
		// Once the window has run out, this resets the value to m_NPBase on every GAME_ON frame. A
		// combo therefore ends when no trigger lands within m_ComboTime.
		if (m_ComboTimer <= 0)
		{
			m_ComboTimer = 0;
			m_NextPoints = m_NPBase;
		}
	}

	public GameObject GetCoinPrefab()
	{
		int score = m_ScoreManager.m_Score;
		GameObject prefab;
		// The thresholds are inclusive: score 300 gives copper, 301 to 700 gives silver, and 701
		// and above gives gold.
		if (score <= 300)
		{
		 	// Copper
		 	prefab = m_CoinCopperPrefab;
		}
		else if (score <= 700)
		{
			// Silver
			prefab = m_CoinSilverPrefab;
		}
		else
		{
			// Gold
			prefab = m_CoinGoldPrefab;
		}
		return prefab;
	}

	// Item Effects
	// Dynamo
	public void GoldNPBaseAdd(int n)
	{
		// Resets the current value too, which drops any running combo.
		m_NPBase += n;
        m_NextPoints = m_NPBase;
	}

	// Opportunist
	public void ActivateOpportunist(int a, float b)
	{
		m_Opportunist = true;
		m_OpportunistIncreament = a;
		m_OpportunistTriggerRatio = b;
	}

	// Longevity
	public void NPMaxAdd(int a)
	{
		m_NPMax += a;
	}

	// Crit
	public void ActivateCrit(int a)
	{
		m_Crit = true;
		// Keeps the highest chance granted until ClearItemEffect.
		if (m_CritChance < a)
		{
			m_CritChance = a;
		}
	}

	public void ClearItemEffect()
	{
        m_NPBase = m_NPDefault;
        m_NextPoints = m_NPBase;
        m_Opportunist = false;
        m_NPMax = m_NPMaxDefault;
        m_Crit = false;
        m_CritChance = 0;
	}
}
