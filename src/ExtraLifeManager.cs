/*
 * Decides whether a fatal hit is forgiven. It draws first on a golden wings flag and then on the
 * stock of golden feathers, which it shows in a text field and mirrors into DataManager.
 * ExtraLifeManagerStart must run before any feather is added, because AddGoldenFeather writes
 * through the DataManager reference cached there.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtraLifeManager : MonoBehaviour
{
    private DataManager m_DataManager;

    private bool m_GoldenWings;

    public int m_GoldenFeatherCount;
    public Text m_GoldenFeatherText;

    private bool m_GoldenFeatherUsed;

    public void ExtraLifeManagerStart()
    {
        m_DataManager = GameManager.instance.m_DataManager;
        Init();
    }

    /// <summary>
    /// Resets only the per-run flags; the feather count carries over between runs.
    /// </summary>
    public void Init()
    {
        m_GoldenWings = false;
        m_GoldenFeatherUsed = false;
    }

    private void UpdateGoldenFeatherText()
    {
        m_GoldenFeatherText.text = m_GoldenFeatherCount.ToString();
    }

    /// <summary>
    /// Sets the count and the label but does not write to DataManager, unlike AddGoldenFeather.
    /// </summary>
    public void UpdateGoldenFeather(int n)
    {
        m_GoldenFeatherCount = n;
        UpdateGoldenFeatherText();
    }

    public void AddGoldenFeather(int n)
    {
        UpdateGoldenFeather(m_GoldenFeatherCount + n);
        m_DataManager.m_GoldenFeatherCount = m_GoldenFeatherCount;
    }

    /// <summary>
    /// Each call that returns true consumes something. The wings flag is spent first, and otherwise
    /// one feather is spent. At most one feather can be spent per run, because m_GoldenFeatherUsed
    /// stays set until Init.
    /// </summary>
    public bool CheckExtraLife()
    {
        if (m_GoldenWings) {
            m_GoldenWings = false;
            return true;
        }

        if (!m_GoldenFeatherUsed && m_GoldenFeatherCount > 0) {
            m_GoldenFeatherUsed = true;
            AddGoldenFeather(-1);
            return true;
        }

        return false;
    }

    public void ActivateGoldenWings()
    {
        m_GoldenWings = true;
    }

    public void ClearItemEffect()
    {
        m_GoldenWings = false;
    }
}
