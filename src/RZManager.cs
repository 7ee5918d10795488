using UnityEngine;

/// <summary>
/// Places one robot per robo zone. The prefab list runs from easiest, and the n-th zone of a run
/// draws from the first n kinds, so harder robots come deeper.
/// </summary>
public class RZManager : MonoBehaviour
{
    public GameObject[] m_RoboPrefabs;

    public float m_PosXMin;
    public float m_PosXMax;
    public float m_ScaleMin;
    public float m_ScaleMax;
    public float m_LengthMin;
    public float m_LengthMax;

    private int m_ZoneCount;

    public void Init()
    {
        m_ZoneCount = 0;
    }

    public void GenerateRoboZone(float location)
    {
        m_ZoneCount++;
        int kinds = Mathf.Min(m_ZoneCount, m_RoboPrefabs.Length);
        GameObject prefab = m_RoboPrefabs[Random.Range(0, kinds)];

        GameObject roboObject = Instantiate(prefab, GameManager.instance.m_LevelManager.m_RoboZoneContainer);
        RoboController roboController = roboObject.GetComponent<RoboController>();
        roboController.Init(Random.Range(m_PosXMin, m_PosXMax), -location, Random.Range(m_ScaleMin, m_ScaleMax));
    }

    /// <summary>
    /// The gap from this zone to the next.
    /// </summary>
    public float GetLevelLength()
    {
        return Random.Range(m_LengthMin, m_LengthMax);
    }
}
