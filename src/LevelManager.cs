/*
 * Streams the level ahead of the player. Four independent cursors mark where the next robo, power,
 * environment and background pieces start. Each frame, a piece of a kind is spawned when the
 * player's location plus that kind's detect range reaches its cursor, and the cursor then advances
 * by the piece's length. All pieces sit under one container object, so Clear removes the whole
 * level at once, while Init builds a fresh container and resets the cursors. A one-time tutorial
 * zone can be placed first, which pushes three of the cursors further down.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    private PlayerController m_PlayerController;

    private RZManager m_RZManager;

    public GameObject m_ContainerPrefab;
    /// <summary>
    /// The root for every spawned piece and for the two child containers; it is replaced on each
    /// Init.
    /// </summary>
    private Transform m_Container;

    public Transform m_RoboZoneContainer;

    public Transform m_CurrentPowerContainer;

    [Header("Tutorial Zone")]
    
    public bool m_Tutorial;
    public float m_TZStartLocation;
    public float m_TZOffset;
    public GameObject m_TZPrefab;

    [Header("Robo Zone")]
    public float m_RZStartLocation;
    public float m_RZDetectRange;
    private float m_RZCurrentLocation;

    [Header("Environment Zone")]
    public float m_EZStartLocation;
    private float m_EZCurrentLocation;
    public float m_EZDetectRange;
    public GameObject m_EZPrefab;

    [Header("Background")]
    public float m_BGStartLocation;
    private float m_BGCurrentLocation;
    public float m_BGDetectRange;
    public GameObject m_BGPrefab;

    [Header("Power Zone")]
    public float m_PZStartLocation;
    public float m_PZDetectRange;
    private float m_PZCurrentLocation;
    public GameObject m_PZPrefab;

    /// <summary>
    /// Runs from Start, and again from GameManager after each game over, following Clear. The
    /// cursors reset here but m_Tutorial does not, so the tutorial is placed again only if the flag
    /// is set again.
    /// </summary>
    public void Init()
    {
        GameObject container = Instantiate(m_ContainerPrefab, transform);
        m_Container = container.transform;

        GameObject roboZoneContainer = Instantiate(m_ContainerPrefab, m_Container);
        m_RoboZoneContainer = roboZoneContainer.transform;
        m_RoboZoneContainer.name = "Robo Zone";

        GameObject powerZoneContainer = Instantiate(m_ContainerPrefab, m_Container);
        m_CurrentPowerContainer = powerZoneContainer.transform;
        m_CurrentPowerContainer.name = "Current Power";

        m_RZCurrentLocation = m_RZStartLocation;
        m_BGCurrentLocation = m_BGStartLocation;
        m_EZCurrentLocation = m_EZStartLocation;
        m_PZCurrentLocation = m_PZStartLocation;
    }

    public void Clear()
    {
        Destroy(m_Container.gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        m_PlayerController = GameManager.instance.m_PlayerController;
        m_RZManager = GameManager.instance.m_RZManager;
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        // At most one piece of each kind is spawned per frame, and this runs in every game state.
        // The tutorial check comes first, so its offset moves the cursors before the other checks
        // in the same frame.
        if (CheckTutorialZone()) {
            GenerateTutorialZone();
        }

        if (CheckRoboZone()) {
            GenerateRoboZone();
        }

        if (CheckPowerZone()) {
            GeneratePowerZone();
        }

        if (CheckEnvironment()) {
            GenerateEnvironment();
        }

        if (CheckBackground()) {
            GenerateBackground();
        }
    }

    private bool CheckTutorialZone()
    {
        // The offset pushes the robo, environment and power cursors past the tutorial; the
        // background cursor is not shifted.
        if (m_Tutorial) {
            m_RZCurrentLocation += m_TZOffset;
            m_EZCurrentLocation += m_TZOffset;
            m_PZCurrentLocation += m_TZOffset;

            m_Tutorial = false;
            return true;
        }

        return false;
    }

    private void GenerateTutorialZone()
    {
        GameObject tutorialZoneObject = Instantiate(m_TZPrefab, m_Container);
        tutorialZoneObject.transform.position = new Vector3(0, - m_TZStartLocation, 0);
    }

    private bool CheckRoboZone()
    {
        float playerLocation = m_PlayerController.GetLocation();

        // Example: a player at 40 with range 60 reaches a cursor at 100, so the zone spawns now,
        // well before the player arrives.
        if (playerLocation + m_RZDetectRange >= m_RZCurrentLocation) {
            return true;
        }

        return false;
    }

    private void GenerateRoboZone()
    {
        m_RZManager.GenerateRoboZone(m_RZCurrentLocation);
        // The step comes from RZManager rather than from a spawned component.
        m_RZCurrentLocation += m_RZManager.GetLevelLength();
    }

    private bool CheckEnvironment()
    {
        float playerLocation = m_PlayerController.GetLocation();
        if (playerLocation + m_EZDetectRange >= m_EZCurrentLocation) {
            return true;
        }

        return false;
    }

    private void GenerateEnvironment()
    {
        GameObject EZObject = Instantiate(m_EZPrefab, m_Container);
        EZController EZController = EZObject.GetComponent<EZController>();
        // Init receives the cursor before it advances; EZController places the piece at y =
        // -cursor, and its m_Length sets the next cursor.
        EZController.Init(m_EZCurrentLocation);
        m_EZCurrentLocation += EZController.m_Length;
    }

    private bool CheckBackground()
    {
        float playerLocation = m_PlayerController.GetLocation();
        if (playerLocation + m_BGDetectRange >= m_BGCurrentLocation) {
            return true;
        }

        return false;
    }

    private void GenerateBackground()
    {
        GameObject BGObject = Instantiate(m_BGPrefab, m_Container);
        BackgroundController bgController = BGObject.GetComponent<BackgroundController>();
        bgController.Init(m_BGCurrentLocation);
        m_BGCurrentLocation += bgController.m_Length;
    }

    private bool CheckPowerZone()
    {
        float playerLocation = m_PlayerController.GetLocation();
        if (playerLocation + m_PZDetectRange >= m_PZCurrentLocation) {
            return true;
        }

        return false;
    }

    private void GeneratePowerZone()
    {
        GameObject PZObject = Instantiate(m_PZPrefab, m_Container);
        PZController PZController = PZObject.GetComponent<PZController>();
        PZController.Init(m_PZCurrentLocation);
        m_PZCurrentLocation += PZController.m_Length;
    }

    /// <summary>
    /// Hides the whole level, including the robo and power containers, without destroying it.
    /// Update keeps running and can still spawn into the hidden container.
    /// </summary>
    public void ShopMode()
    {
        m_Container.gameObject.SetActive(false);
    }
    
    public void PlayMode()
    {
        m_Container.gameObject.SetActive(true);
    }
}
