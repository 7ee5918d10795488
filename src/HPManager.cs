/*
 * Tracks the player's HP. It drains HP at a fixed rate while the game is on and ends the run when
 * HP falls below zero. It also keeps a combo timer: each quick combo raises m_NextPoints, and the
 * value drops back to the base when the timer lapses. HP changes are shown by scaling a bar
 * transform. Item effects can change the base, the maximum and a tough paw mode that slows drain
 * at low HP, and ClearItemEffect restores the defaults.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HPManager : MonoBehaviour
{
    public float m_HP;
    public float m_MaxHP;
    public float m_DefaultHP;
    public float m_HPPerSec;
    public Transform m_HPBar;
    
    public float m_ComboTime;
    public float m_ComboTimer;
    public float m_NextPoints;
    public float m_NPDefault;
    public float m_NPBase;
    public float m_NPIncreament;

    private PlayerController m_PlayerController;
    
    private AchievementManager m_AchievementManager;

    public bool m_ToughPaw;
    public float m_ToughPawRate;
    public float m_ToughPawTriggerRatio;

    public void Init()
    {
        m_MaxHP = m_DefaultHP;
        m_HP = m_MaxHP;
        UpdateHPBar();
        
        m_ComboTimer = 0;
        m_NPBase = m_NPDefault;
        m_NextPoints = m_NPBase;

        m_ToughPaw = false;
    }

    /// <summary>
    /// Caches the managers before Init, because AddHP and HPGameOver use them.
    /// </summary>
    public void HPManagerStart()
    {
        m_PlayerController = GameManager.instance.m_PlayerController;
        m_AchievementManager = GameManager.instance.m_AchievementManager;
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.instance.m_GameState != GameManager.GAME_ON) return;

        ReduceComboTimer();
               
        ReduceHP();
    }

    private void ReduceComboTimer()
    {
        m_ComboTimer -= Time.deltaTime;
        if (m_ComboTimer <= 0) {
            m_ComboTimer = 0;

            m_NextPoints = m_NPBase;
        }
    }

    /// <summary>
    /// Each combo inside the window adds the increment. With base 10 and increment 2, three combos
    /// give 16; once m_ComboTime passes without another combo, ReduceComboTimer sets the value back
    /// to 10.
    /// </summary>
    public void TriggerCombo()
    {
        m_ComboTimer = m_ComboTime;
        m_NextPoints += m_NPIncreament;
    }

    public void AddHP(float points)
    {
        m_HP += points;
        if (m_HP > m_MaxHP) {
            m_HP = m_MaxHP;
        }

        UpdateHPBar();

        // The achievement total gets the full rounded points, including any part cut off by the
        // cap.
        m_AchievementManager.TotalRedAdd(Mathf.RoundToInt(points));
    }

    private void ReduceHP()
    {
        // With m_HPPerSec 10, rate 0.3, trigger ratio 0.25 and max 100, drain drops to 7 per
        // second once HP is at or below 25.
        if (m_ToughPaw && m_HP <= m_MaxHP * m_ToughPawTriggerRatio) {
            m_HP -= Time.deltaTime * (m_HPPerSec * (1 - m_ToughPawRate));
        } else {
            m_HP -= Time.deltaTime * m_HPPerSec;
        }
        
        // Only strictly negative HP ends the run. The state change inside HPGameOver stops Update
        // on later frames, so this fires once.
        if (m_HP < 0) {
            m_HP = 0;
            HPGameOver();

            m_AchievementManager.NumOfHPDeathAdd();
        }
            
        UpdateHPBar();
    }

    private void HPGameOver()
    {
        GameManager.instance.OnToOverAnimation();
        
        Animator hitAnimator = m_PlayerController.m_BoxHitAnimator;
        hitAnimator.gameObject.SetActive(true);
        hitAnimator.Play("Hit");

        m_PlayerController.m_BoxAnimator.gameObject.SetActive(false);
    }

    public void UpdateHPBar()
    {
        float scaleFactor = m_HP / m_MaxHP;
        // 75 is the full bar width: 50 HP of 100 gives an x scale of 37.5.
        float barWidth = 75 * scaleFactor;
        m_HPBar.localScale = new Vector3(barWidth, 6, 1);
    }

    /// <summary>
    /// Also resets the current value, which drops any combo bonus in progress.
    /// </summary>
    public void RedNPBaseAdd(int n)
    {
        m_NPBase += n;
        m_NextPoints = m_NPBase;
    }

    /// <summary>
    /// Scaling both values keeps the HP ratio: 60 of 100 times 1.5 becomes 90 of 150.
    /// </summary>
    public void MaxHPMultiply(float a)
    {
        m_MaxHP *= a;
        m_HP *= a;
    }

    public void HPMultiply(float a)
    {
        m_HP *= a;
    }

    public void ActivateToughPaw(float a, float b)
    {
        m_ToughPaw = true;
        m_ToughPawRate = a;
        m_ToughPawTriggerRatio = b;
    }

    public void ClearItemEffect()
    {
        m_NPBase = m_NPDefault;
        m_NextPoints = m_NPBase;

        m_MaxHP = m_DefaultHP;
        m_HP = m_MaxHP;

        m_ToughPaw = false;
    }
}
