/*
 * Routes shop actions on merch items by name and keeps their statuses in step with the DataManager
 * save data. Buy, Equip and Unequip each call the matching method on the items in m_MerchList
 * whose name matches, then copy the six tracked statuses into DataManager and save. SyncData works
 * the other way: it writes loaded statuses onto the six named items, then refreshes closet
 * buttons, the player's costume and workshop power levels. MerchManagerStart must run before any
 * call that touches DataManager, because m_DataManager is only set there.
 */
using UnityEngine;

public class MerchManager : MonoBehaviour
{
    public Merch[] m_MerchList;
    public MerchCloset[] m_MerchClosetList;
    public MerchWorkshop[] m_MerchWorkshopList;

    /// <summary>
    /// Null until MerchManagerStart runs, so Buy, Equip, Unequip and SyncDataToDataManager throw if
    /// they are called earlier.
    /// </summary>
    private DataManager m_DataManager;

    //========Data Handling========
    [Header("Data Handling")]
    [Space(10)]
    public Merch m_MerchWorkshopVacuum;
    public Merch m_MerchWorkshopMonster;
    public Merch m_MerchWorkshopBird;
    public Merch m_MerchClosetAnimeEye;
    public Merch m_MerchClosetMustache;
    public Merch m_MerchClosetAnimeFace;

    //========Methods========
    public void MerchManagerStart()
    {
        m_DataManager = GameManager.instance.m_DataManager;
    }

    public void Buy(string merchName)
    {
        print("Buy " + merchName);
        // Every item with a matching name is acted on, not just the first. If no name matches,
        // nothing changes, but the data is still synced and saved.
        foreach (Merch m in m_MerchList)
        {
            if (m.m_MerchName == merchName)
            {
                m.Buy();
            }
        }
        SyncDataToDataManager();
        m_DataManager.SaveGameData();
    }

    public void Equip(string merchName)
    {
        print("Equip " + merchName);
        foreach (Merch m in m_MerchList)
        {
            if (m.m_MerchName == merchName)
            {
                m.Equip();
            }
        }
        SyncDataToDataManager();
        m_DataManager.SaveGameData();
    }

    public void Unequip(string merchName)
    {
        print("Unequip " + merchName);
        foreach (Merch m in m_MerchList)
        {
            if (m.m_MerchName == merchName)
            {
                m.Unequip();
            }
        }
        SyncDataToDataManager();
        m_DataManager.SaveGameData();
    }

    public void UnequipAllCostume()
    {
        foreach (MerchCloset m in m_MerchClosetList)
        {
            // Only closet items with STATUS_OWNED_EQUIPPED are unequipped; the change is not
            // synced or saved here.
            if (m.m_Status == Merch.STATUS_OWNED_EQUIPPED)
            {
                m.Unequip();
            }
        }
    }

    /// <summary>
    /// Argument order matters: the three closet statuses come first, then the three workshop ones.
    /// Each value is written straight onto its named item with no range check.
    /// </summary>
    public void SyncData(int closetAnimeEye, int closetMustache, int closetAnimeFace,
                        int workshopVacuum, int workshopMonster, int workshopBird) // for datamanager to call
    {
        m_MerchClosetAnimeEye.m_Status = closetAnimeEye;
        m_MerchClosetMustache.m_Status = closetMustache;
        m_MerchClosetAnimeFace.m_Status = closetAnimeFace;

        m_MerchWorkshopVacuum.m_Status = workshopVacuum;
        m_MerchWorkshopMonster.m_Status = workshopMonster;
        m_MerchWorkshopBird.m_Status = workshopBird;

        ApplyData();
    }

    /// <summary>
    /// Closet items only refresh their buttons and the costume id here. Workshop items also push
    /// their status into PowerManager through SetPowerLevel.
    /// </summary>
    private void ApplyData() // to update UI, call game manager
    {
        foreach (MerchCloset m in m_MerchClosetList)
        {
            m.ApplyStatusToButton();
            // If several closet items are equipped, the last one in the list sets the costume.
            if (m.m_Status == Merch.STATUS_OWNED_EQUIPPED)
            {
                GameManager.instance.m_PlayerController.m_CostumeID = m.m_CostumeID;
            }
        }

        foreach (MerchWorkshop m in m_MerchWorkshopList)
        {
            m.ApplyStatusToButton();
            m.SetPowerLevel();
        }
    }

    /// <summary>
    /// Only the six named items are copied, so the status of any other item in m_MerchList does not
    /// reach the save data.
    /// </summary>
    public void SyncDataToDataManager()
    {
        m_DataManager.m_MerchStatusClosetAnimeEye = m_MerchClosetAnimeEye.m_Status;
        m_DataManager.m_MerchStatusClosetMustache = m_MerchClosetMustache.m_Status;
        m_DataManager.m_MerchStatusClosetAnimeFace = m_MerchClosetAnimeFace.m_Status;
        m_DataManager.m_MerchStatusWorkshopVacuum = m_MerchWorkshopVacuum.m_Status;
        m_DataManager.m_MerchStatusWorkshopMonster = m_MerchWorkshopMonster.m_Status;
        m_DataManager.m_MerchStatusWorkshopBird = m_MerchWorkshopBird.m_Status;
    }
}
