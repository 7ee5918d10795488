/*
 * Spawns one stretch of scenery at a given depth and removes it once the player has moved far
 * enough past it. LevelManager instantiates it, calls Init with its running location cursor and
 * then advances that cursor by m_Length. From then on, Update checks, only while the game is on,
 * whether the player's location is more than m_DestroyDistance beyond this zone's start.
 */
using UnityEngine;

public class EZController : MonoBehaviour
{
    public float m_Length;
    public float m_Location;
    public GameObject m_EnvironmentZeroPrefab;
    public GameObject m_EnvironmentOnePrefab;
    public GameObject m_EnvironmentTwoPrefab;
    public GameObject m_EnvironmentThreePrefab;
    public GameObject m_EnvironmentFourPrefab;

    private PlayerController m_PlayerController;
    public float m_DestroyDistance;

    /// <summary>
    /// Location grows downward on screen, so the zone sits at y = -location. Init runs right after
    /// instantiation and before Start, so it must not use m_PlayerController.
    /// </summary>
    public void Init(float location)
    {
        m_Location = location;
        transform.position = new Vector3(0, -m_Location, 0);
        GenerateEnvironmentZone();
    }

    private void GenerateEnvironmentZone()
    {
        GameObject Prefab;
        // Each band includes its upper bound: location 100 uses the zero prefab, 100.5 or 200 uses
        // prefab one, 250 uses prefab two, and anything above 400 uses prefab four.
        if (m_Location <= 100) {
            Prefab = m_EnvironmentZeroPrefab;
        } else if (m_Location <= 200) {
            Prefab = m_EnvironmentOnePrefab;
        } else if (m_Location <= 300) {
            Prefab = m_EnvironmentTwoPrefab;
        } else if (m_Location <= 400) {
            Prefab = m_EnvironmentThreePrefab;
        } else {
            Prefab = m_EnvironmentFourPrefab;
        }
        
        // The scenery is parented to this object, so the Destroy in SelfDestroy removes it along
        // with the zone.
        Instantiate(Prefab, transform);
    }

    // Start is called before the first frame update
    void Start()
    {
        m_PlayerController = GameManager.instance.m_PlayerController;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.instance.m_GameState != GameManager.GAME_ON) return;

        SelfDestroy();
    }

    private void SelfDestroy()
    {
        float playerLocation = m_PlayerController.GetLocation();
        // With m_Location 300 and m_DestroyDistance 50, the zone survives until the player's
        // location passes 350.
        if (playerLocation - m_Location > m_DestroyDistance) {
            Destroy(gameObject);
        }
    }
}
