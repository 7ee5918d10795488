/*
 * Tracks the player's oil total and a combo that raises the points given by the next pickup.
 * TriggerCombo restarts the combo timer and adds m_NPIncreament to m_NextPoints, capped at
 * m_NPMax. When the timer runs out during GAME_ON, m_NextPoints falls back to m_NPBase. Item
 * effects raise the base or the cap, add a low-HP bonus or enable crit, and ClearItemEffect undoes
 * all of them. OilManagerStart must run first so the DataManager and HPManager references are set.
 */
using UnityEngine;
using TMPro;

public class OilManager : MonoBehaviour
{
    public int m_Oil;
    public TextMeshPro m_OilText;

    public float m_ComboTime;
    public float m_ComboTimer;

    public int m_NextPoints;
    public int m_NPDefault;

    public int m_NPBase;
    public int m_NPIncreament;
    public int m_NPMaxDefault;
    public int m_NPMax;


    private DataManager m_DataManager;
    private HPManager m_HPManager;

    public GameObject m_OilPrefab;

    //Item effect
    public bool m_Opportunist;
    public int m_OpportunistIncreament;
    public float m_OpportunistTriggerRatio;
    public bool m_Crit;
    public int m_CritChance;

    //Methods
    public void Init()
    {
        // Unlike ClearItemEffect, Init leaves m_CritChance at its current value.
        m_NPBase = m_NPDefault;
        m_NextPoints = m_NPBase;
        m_ComboTimer = 0;

        m_Opportunist = false;

        m_NPMax = m_NPMaxDefault;

        m_Crit = false;
    }

    public void OilManagerStart()
    {
        m_DataManager = GameManager.instance.m_DataManager;
        m_HPManager = GameManager.instance.m_HPManager;
        Init();
    }
    
    void Update()
    {
        // Combo only decays in GAME_ON, so pausing or menus freeze it.
        if (GameManager.instance.m_GameState != GameManager.GAME_ON) return;
        
        ReduceComboTimer();
    }

    public void UpdateOil(int c)
    {
        m_Oil = c;
        UpdateOilText();
    }

    void UpdateOilText()
    {
        m_OilText.text = m_Oil + "";
    }

    /// <summary>
    /// AddOil and ReduceOil also copy the new total into DataManager. UpdateOil on its own changes
    /// only the local count and the display.
    /// </summary>
    public void AddOil(int c)
    {
        UpdateOil(m_Oil + c);
        m_DataManager.m_Oil = m_Oil;
    }

    /// <summary>
    /// Example: with the bonus active, MaxHP 10 and ratio 0.3, an HP of 3 returns m_NextPoints plus
    /// the bonus, while an HP of 4 returns m_NextPoints alone.
    /// </summary>
    public int GetNP()
    {
        if (m_Opportunist &&
            m_HPManager.m_HP <= m_HPManager.m_MaxHP * m_OpportunistTriggerRatio)
        {
            return m_NextPoints + m_OpportunistIncreament;
        }
        else
        {
            return m_NextPoints;
        }
    }

    public void ReduceOil(int c)
    {
        UpdateOil(m_Oil - c);
        m_DataManager.m_Oil = m_Oil;
    }

    public void TriggerCombo()
    {
        m_ComboTimer = m_ComboTime;
        m_NextPoints += m_NPIncreament;
        // Example: NextPoints 8 and an increment of 3 give 11, which a cap of 10 clamps to 10.
        if (m_NextPoints > m_NPMax)
            m_NextPoints = m_NPMax;
    }

    void ReduceComboTimer()
    {
        m_ComboTimer -= Time.deltaTime;
        if (m_ComboTimer <= 0)
        {
            m_ComboTimer = 0;
            m_NextPoints = m_NPBase;
        }
    }

    //Item Effect
    public void GoldNPBaseAdd(int n)
    {
        // Also discards any running combo bonus by resetting m_NextPoints to the new base.
        m_NPBase += n;
        m_NextPoints = m_NPBase;
    }

    public void ActivateOpportunist(int a, float b)
    {
        m_Opportunist = true;
        m_OpportunistIncreament = a;
        m_OpportunistTriggerRatio = b;
    }

    public void NPMaxAdd(int a)
    {
        m_NPMax += a;
    }

    public void ActivateCrit(int a)
    {
        m_Crit = true;
        // Crit chance rises to the highest value offered until ClearItemEffect.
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
