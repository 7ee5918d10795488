using UnityEngine;

/// <summary>
/// A background piece placed at a track distance. During a run (GAME_ON) it destroys itself once
/// the player is more than m_DestroyDistance past it.
/// </summary>
public class BackgroundController : MonoBehaviour
{
    private PlayerController m_PlayerController;
    public float m_Location;
    public float m_DestroyDistance;
    public float m_Length;

    private void Start()
    {
        m_PlayerController = GameManager.instance.m_PlayerController;
    }

    private void Update()
    {
        if (GameManager.instance.m_GameState != GameManager.GAME_ON)
            return;

        SelfDestroy();
    }

    void SelfDestroy()
    {
        float pl = m_PlayerController.GetLocation();

        if (pl - m_Location > m_DestroyDistance)
            Destroy(gameObject);
    }

    public void Init(float location)
    {
        m_Location = location;
        // Distance maps to negative Y. For example, location 30 puts the piece at y = -30.
        transform.position = new Vector3(0f, -m_Location, 0f);
    }

}
