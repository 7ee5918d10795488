using UnityEngine;

public class MerchWorkshopMonster : MerchWorkshop
{

    protected override void Upgrade()
    {
        print("Upgrade Monster");
        SetPowerLevel();
    }

    public override void SetPowerLevel()
    {
        PowerManager pm = GameManager.instance.m_PowerManager;
        // STATUS_LEVEL_0 to STATUS_LEVEL_3 map in order to siren levels 0-3; any other value
        // leaves the current level unchanged and only logs.
        switch (m_Status)
        {
            case STATUS_LEVEL_0:
                pm.m_SirenPowerLevel = 0;
                break;
            case STATUS_LEVEL_1:
                pm.m_SirenPowerLevel = 1;
                break;
            case STATUS_LEVEL_2:
                pm.m_SirenPowerLevel = 2;
                break;
            case STATUS_LEVEL_3:
                pm.m_SirenPowerLevel = 3;
                break;
            default:
                print("ERROR: Invalid Status.");
                break;
        }
    }


}
