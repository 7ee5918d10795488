/*
 * A costume item with three buttons, of which ApplyStatusToButton shows only the one matching the
 * status: buy when not owned, equip when owned, unequip when worn. Each action advances the status
 * and refreshes the buttons; equipping and unequipping also write the player's costume id.
 */
using UnityEngine;

public class MerchCloset : Merch
{
    public GameObject ButtonBuy;
    public GameObject ButtonEquip;
    public GameObject ButtonUnequip;

    public int m_CostumeID;

    public override void Buy()
    {
        SmartChangeStatus();
        ApplyStatusToButton();
    }

    public override void Equip()
    {
        // MerchManager.UnequipAllCostume is called before the toggle, and afterwards this item's
        // m_CostumeID becomes the player's costume.
        GameManager.instance.m_MerchManager.UnequipAllCostume();
        SmartChangeStatus();
        ApplyStatusToButton();

        GameManager.instance.m_PlayerController.m_CostumeID = m_CostumeID;
    }

    public override void Unequip()
    {
        SmartChangeStatus();
        ApplyStatusToButton();

        GameManager.instance.m_PlayerController.m_CostumeID = -1;
    }

    private void DisableAllButton()
    {
        ButtonBuy.SetActive(false);
        ButtonEquip.SetActive(false);
        ButtonUnequip.SetActive(false);
    }

    /// <summary>
    /// Any status outside the ownership family prints an error and leaves the buttons as they were.
    /// </summary>
    public override void ApplyStatusToButton()
    {
        switch (m_Status) {
            case STATUS_NOT_OWNED:
                DisableAllButton();
                ButtonBuy.SetActive(true);
                break;
            case STATUS_OWNED_EQUIPPED:
                DisableAllButton();
                ButtonUnequip.SetActive(true);
                break;
            case STATUS_OWNED_NOT_EQUIPPED:
                DisableAllButton();
                ButtonEquip.SetActive(true);
                break;
            default:
                print("ERROR: Invalid Status.");
                break;
        }
    }
}
