/*
 * Moves a spawned coin toward a target each frame and banks it on arrival. Init places the coin at
 * the start transform and sets the target. Each Update then steps the coin along the normalized
 * direction until it is within 0.2 units. At that point it plays the collect sound, adds m_Value
 * through CoinManager and destroys itself.
 */
using UnityEngine;

public class CoinController : MonoBehaviour
{
	public float m_Speed;
    public Transform m_Target;
    public Vector3 m_Dir;
    public int m_Value;
    private PowerManager m_PowerManager;
    private CoinManager m_CoinManager;

    void Start()
    {
		m_PowerManager = GameManager.instance.m_PowerManager;
		m_CoinManager = GameManager.instance.m_CoinManager;
    }

    void Update()
    {
		FlyToPlayer();
    }

    public void Init(Transform start, Transform target)
    {
        this.transform.position = start.position;
        m_Target = target;
    }

	void FlyToPlayer()
	{
		Vector3 diff = m_Target.position - transform.position;
        // Compares the squared length to avoid a square root, since 0.04 is 0.2 squared.
        if (diff.sqrMagnitude < 0.04f)
        {
        	GameManager.instance.m_SFXManager.PlaySFXCoinCollect();
			m_CoinManager.AddCoin(m_Value);
            Destroy(this.gameObject);
        }
		else
		{
        	m_Dir = diff.normalized;
        	float speed;
			// The dragonfly power scales speed, e.g. m_Speed 5 with multiplier 2 moves 10 units per
			// second.
			if (m_PowerManager.m_PowerMode == PowerManager.POWER_DRAGONFLY)
			{
				speed = m_PowerManager.m_DragonflySpeedMultiplier * m_Speed;
			}
			else
			{
				speed = m_Speed;
			}
        	transform.Translate(m_Dir * speed * Time.deltaTime, Space.World);
		}
	}
}
