using UnityEngine;

public class PZController : MonoBehaviour
{
    //power zone windows will be destroyed once the player has moved far enough past them
    //Static mean all windows in the scene share this power pickup
    public static GameObject m_PowerPickup;
    public float m_Length;
    public float m_Location;


    public GameObject m_PowerSiren;
    public GameObject m_PowerVacuum;
    public GameObject m_PowerDragonfly;
    private GameObject m_PowerPrefab;
    private float m_PosX;
    private float m_PosY;
    private PlayerController m_PlayerController;
    public float m_DestroyDistance;

    public void Init(float location)
    {
        GetPower();
        m_Location = location + m_Length;
        this.transform.position = new Vector3(0f, -m_Location, 0f);

        //Only generate a pickup when none exists and no power is active
        if (PZController.m_PowerPickup == null && GameManager.instance.m_PowerManager.m_PowerMode == PowerManager.POWER_NONE)
        {
            GeneratePowerZone();
        }
        
    }

    private void GeneratePowerZone()
    {
        //position id adjusting in Init()
        GameObject powerObject = Instantiate(m_PowerPrefab, transform);
        powerObject.GetComponent<PowerController>().Init(m_PosX, m_PosY);
        PZController.m_PowerPickup = powerObject;
    }
    private void GetPower()
    {
        int roll = Random.Range(0, 100);

        if (roll <= 40)
        {
            m_PowerPrefab = m_PowerSiren;
        }
        else if (roll <= 80)
        {
            m_PowerPrefab = m_PowerDragonfly;
        }
        else
        {
            m_PowerPrefab = m_PowerVacuum;
        }

        m_PosX = Random.Range(-3f, 3f);
        m_PosY = 0f;
        m_Length = Random.Range(5f, 20f);
    }

    private void Start()
    {
        m_PlayerController = GameManager.instance.m_PlayerController;
    }

    private void Update()
    {
        if (GameManager.instance.m_GameState != GameManager.GAME_ON)
        {
            return;
        }
        SelfDestroy();
    }

    private void SelfDestroy()
    {
        float playerLocation = m_PlayerController.GetLocation();

        if (playerLocation - m_Location > m_DestroyDistance)
        {
            Destroy(this.gameObject);
        }
    }
}
