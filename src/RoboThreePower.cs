using UnityEngine;

public class RoboThreePower : MonoBehaviour
{
    public RoboController m_RoboController;
    public Collider2D m_VacuumZoneCollider;
    public Collider2D m_PointsZoneCollider;
    public Collider2D m_DragonflyZoneCollider;
    //Status Manager
    //This program will only track the changes, but not detect them
    public int m_Mode;

    private const int MODE_NORMAL = 0;
    private const int MODE_SIREN = 1;
    private const int MODE_VACUUM = 2;
    private const int MODE_DRAGONFLY = 3;

    // Start is called before the first frame update
    void Start()
    {
        m_Mode = MODE_NORMAL;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.instance.m_GameState != GameManager.GAME_ON)
        {
            return;
        }
        CheckPower();
    }

    //Detect avaible modes that player applies and make changes in the robo as well.
    private void CheckPower()
    {
        switch (GameManager.instance.m_PowerManager.m_PowerMode)
        {
            case (PowerManager.POWER_NONE):

                //When checking for NONE, there are three different conditions could result it
                //change the ani back to normal
                switch (m_Mode)
                {
                    case (MODE_SIREN):
                        m_Mode = MODE_NORMAL;
                        StopSiren();
                        break;
                    case (MODE_VACUUM):
                        m_Mode = MODE_NORMAL;
                        StopVacuum();
                        break;
                    case (MODE_DRAGONFLY):
                        m_Mode = MODE_NORMAL;
                        StopDragonfly();
                        break;
                    //when the mode is already normal, do nothing
                    case (MODE_NORMAL):
                        break;
                    default:
                        print("ERROR: CheckPower() sub switch hit default");
                        break;
                }
                break;
            //To prevent repeat playing animation, only perform changes when the current mode is NONE.
            // When reset triggered, newly comings resoult will be disregarded.
            case (PowerManager.POWER_SIREN):
                if (m_Mode == MODE_NORMAL)
                {
                    m_Mode = MODE_SIREN;
                    StartSiren();
                }
                break;
            case (PowerManager.POWER_VACUUM):
                if (m_Mode == MODE_NORMAL)
                {
                    m_Mode = MODE_VACUUM;
                    StartVacuum();
                }
                break;
            case (PowerManager.POWER_DRAGONFLY):
                if (m_Mode == MODE_NORMAL)
                {
                    m_Mode = MODE_DRAGONFLY;
                    StartDragonfly();
                }
                break;
            default:
                print("ERROR: CheckPower() hit default");
                break;
        }
    }

    //Buff Star and Start, it is a convenient way to manage buff changes
    private void StartSiren()
    {
    }

    private void StopSiren()
    {
    }
    private void StartVacuum()
    {
        m_PointsZoneCollider.enabled = false;
        m_VacuumZoneCollider.enabled = true;
    }

    private void StopVacuum()
    {
        m_PointsZoneCollider.enabled = true;
        m_VacuumZoneCollider.enabled = false;
    }

    private void StartDragonfly()
    {
        m_DragonflyZoneCollider.enabled = true;
    }

    private void StopDragonfly()
    {
        m_DragonflyZoneCollider.enabled = false;
    }




}
