using UnityEngine;

public class MerchWorkshopVacuum : MerchWorkshop
{

    protected override void Upgrade()
    {
        print("Upgrade Vacuum");
        SetPowerLevel();
    }

    public override void SetPowerLevel()
    {
        PowerManager pm = GameManager.instance.m_PowerManager;
        // Status codes 201-204 map in order to vacuum levels 0-3; any other value leaves the
        // current level unchanged and only logs.
        switch (m_Status)
        {
            case 201:
                pm.m_VacuumPowerLevel = 0;
                break;
            case 202:
                pm.m_VacuumPowerLevel = 1;
                break;
            case 203:
                pm.m_VacuumPowerLevel = 2;
                break;
            case 204:
                pm.m_VacuumPowerLevel = 3;
                break;
            default:
                print("ERROR: Invalid Status.");
                break;
        }
    }
}
