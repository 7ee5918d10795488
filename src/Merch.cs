/*
 * The base for store items. It holds a status code and advances it one step per call to
 * SmartChangeStatus, while subclasses supply buying, equipping and button display. The codes form
 * three families: upgrade levels 201 to 204, ownership 101 to 103, and one-time purchase 301 to
 * 302.
 */
using UnityEngine;

public class Merch : MonoBehaviour
{
    public string m_MerchName;
    public int m_Status;
    public const int STATUS_LEVEL_0 = 201;
    public const int STATUS_LEVEL_1 = 202;
    public const int STATUS_LEVEL_2 = 203;
    public const int STATUS_LEVEL_3 = 204;
    public const int STATUS_NOT_OWNED = 101;
    public const int STATUS_OWNED_EQUIPPED = 102;
    public const int STATUS_OWNED_NOT_EQUIPPED = 103;
    public const int STATUS_NOT_PURCHASED = 301;
    public const int STATUS_PURCHASED = 302;

    /// <summary>
    /// The base versions only print an error, so a subclass that leaves one of them unoverridden
    /// logs that error when it is called.
    /// </summary>
    public virtual void Buy()
    {
        print("ERROR:VIRTUAL FUNCTION Buy() CALLED");
    }

    public virtual void Equip()
    {
        print("ERROR:VIRTUAL FUNCTION Equip() CALLED");
    }

    public virtual void Unequip()
    {
        print("ERROR:VIRTUAL FUNCTION Unequip() CALLED");
    }

    public virtual void ApplyStatusToButton()
    {
        print("ERROR:VIRTUAL FUNCTION ApplyStatusToButton() CALLED");
    }

    protected void SmartChangeStatus()
    {
        // Levels go up one step and stop at level 3, and owned items toggle between equipped and
        // not equipped. At level 3, at PURCHASED or at an unknown code, it prints an error and
        // leaves the status unchanged.
        switch (m_Status) {
            case STATUS_LEVEL_0:
                m_Status = STATUS_LEVEL_1;
                break;
            case STATUS_LEVEL_1:
                m_Status = STATUS_LEVEL_2;
                break;
            case STATUS_LEVEL_2:
                m_Status = STATUS_LEVEL_3;
                break;
            case STATUS_NOT_OWNED:
                m_Status = STATUS_OWNED_NOT_EQUIPPED;
                break;
            case STATUS_OWNED_NOT_EQUIPPED:
                m_Status = STATUS_OWNED_EQUIPPED;
                break;
            case STATUS_OWNED_EQUIPPED:
                m_Status = STATUS_OWNED_NOT_EQUIPPED;
                break;
            case STATUS_NOT_PURCHASED:
                m_Status = STATUS_PURCHASED;
                break;
            default:
                print("ERROR: Invalid status.");
                break;
        }
    }
}
