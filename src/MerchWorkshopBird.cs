/*
 * A workshop item whose level sets the dragonfly power level on PowerManager, applied after each
 * purchase.
 */
using UnityEngine;

public class MerchWorkshopBird : MerchWorkshop
{
    /// <summary>
    /// Buy calls this after the status has advanced, so SetPowerLevel reads the new level; for
    /// example, buying at STATUS_LEVEL_1 moves to STATUS_LEVEL_2 and sets power level 2.
    /// </summary>
    protected override void Upgrade()
    {
        print("Upgrade Bird");
        SetPowerLevel();
    }

    /// <summary>
    /// STATUS_LEVEL_0 to STATUS_LEVEL_3 map to dragonfly power levels 0 to 3. Any other status
    /// leaves the power level unchanged.
    /// </summary>
    public override void SetPowerLevel()
    {
        PowerManager powerManager = GameManager.instance.m_PowerManager;

        switch (m_Status) {
            case STATUS_LEVEL_0:
                powerManager.m_DragonflyPowerLevel = 0;
                break;
            case STATUS_LEVEL_1:
                powerManager.m_DragonflyPowerLevel = 1;
                break;
            case STATUS_LEVEL_2:
                powerManager.m_DragonflyPowerLevel = 2;
                break;
            case STATUS_LEVEL_3:
                powerManager.m_DragonflyPowerLevel = 3;
                break;
            default:
                print("ERROR: Invalid Status.");
                break;
        }
    }
}
