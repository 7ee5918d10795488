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
        // Status codes 201-204 map in order to siren levels 0-3; any other value leaves the
        // current level unchanged and only logs.
        switch (m_Status)
        {
            case 201:
                pm.m_SirenPowerLevel = 0;
                break;
            case 202:
                pm.m_SirenPowerLevel = 1;
                break;
            case 203:
                pm.m_SirenPowerLevel = 2;
                break;
            case 204:
                pm.m_SirenPowerLevel = 3;
                break;
            default:
                print("ERROR: Invalid Status.");
                break;
        }
    }


}
