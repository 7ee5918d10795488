/*
 * An upgradable item with one button per level, of which only the current level's button is shown.
 * Buy advances the level, refreshes the buttons and then calls Upgrade, which subclasses override
 * to apply the new level's effect.
 */
using UnityEngine;

public class MerchWorkshop : Merch
{
    public GameObject m_ButtonLevel0;
    public GameObject m_ButtonLevel1;
    public GameObject m_ButtonLevel2;
    public GameObject m_ButtonLevel3;

    private void DisableAllButton()
    {
        m_ButtonLevel0.SetActive(false);
        m_ButtonLevel1.SetActive(false);
        m_ButtonLevel2.SetActive(false);
        m_ButtonLevel3.SetActive(false);
    }

    public override void ApplyStatusToButton()
    {
        switch (m_Status) {
            case STATUS_LEVEL_0:
                DisableAllButton();
                m_ButtonLevel0.SetActive(true);
                break;
            case STATUS_LEVEL_1:
                DisableAllButton();
                m_ButtonLevel1.SetActive(true);
                break;
            case STATUS_LEVEL_2:
                DisableAllButton();
                m_ButtonLevel2.SetActive(true);
                break;
            case STATUS_LEVEL_3:
                DisableAllButton();
                m_ButtonLevel3.SetActive(true);
                break;
            default:
                print("ERROR: Invalid Status.");
                break;
        }
    }

    /// <summary>
    /// Upgrade runs last, so it sees the advanced status. At level 3, SmartChangeStatus leaves the
    /// status as it is and Upgrade reapplies the same level.
    /// </summary>
    public override void Buy()
    {
        SmartChangeStatus();
        ApplyStatusToButton();
        Upgrade();
    }

    protected virtual void Upgrade()
    {
        print("ERROR:VIRTUAL FUNCTION Upgrade() CALLED");
    }

    /// <summary>
    /// This is public, so other code can apply the stored level without a purchase.
    /// </summary>
    public virtual void SetPowerLevel()
    {
        print("ERROR:VIRTUAL FUNCTION SetPowerLevel() CALLED");
    }
}
