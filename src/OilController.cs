/*
 * Moves a collected oil pickup toward its target every frame. Once it comes within 0.2 units, it
 * plays the coin sound and destroys itself. Init places it at the start transform and sets the
 * target.
 */
using UnityEngine;

public class OilController : MonoBehaviour
{
    public float m_Speed;
    public Transform m_Target;
    public Vector3 m_Dir;

    PowerManager m_PowerManager;

    //Init
    void Start()
    {
        m_PowerManager = GameManager.instance.m_PowerManager;
    }

    //Update
    void Update()
    {
        FlyToPlayer();
    }

    public void Init(Transform start, Transform target)
    {
        transform.position = start.position;
        m_Target = target;
    }

    void FlyToPlayer()
    {
        Vector3 delta = m_Target.position - transform.position;
        // Comparing the squared distance skips a square root; 0.04 corresponds to a 0.2-unit
        // radius. m_Target must be set through Init before the first Update.
        if (delta.sqrMagnitude < 0.04f)
        {
            GameManager.instance.m_SFXManager.PlaySFXCoinCollect();
            Destroy(gameObject);
            return;
        }

        m_Dir = delta.normalized;
        float spd;
        // The dragonfly power speeds oil up by its multiplier so it keeps up with the faster
        // player.
        if (m_PowerManager.m_PowerMode == PowerManager.POWER_DRAGONFLY)
        {
            spd = m_PowerManager.m_DragonflySpeedMultiplier * m_Speed;
        } else {            
            spd = m_Speed;
        }
        transform.Translate(m_Dir * spd * Time.deltaTime, Space.World);
    }
}
