using UnityEngine;

public class RoboTwoAnimationController : MonoBehaviour
{
    public Animator m_Animator;
    private RoboController m_RoboController;
    private Vector3 m_Dir;

    // Start is called before the first frame update
    void Start()
    {
        m_RoboController = GetComponent<RoboController>();
        m_Dir = Vector3.left;
        // Rate follows walk speed set in Awake: 2.1 plays at normal speed, 4.2 twice as fast.
        m_Animator.speed = 1f * (m_RoboController.m_WalkSpeed / 2.1f);
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 key = m_RoboController.m_WalkDir;
        // Replay only when direction flips, so the clip doesn't restart every frame.
        if (key != m_Dir)
        {
            if (key == Vector3.left)
            {
                m_Animator.Play("Idle");
            }
            else
            {
                m_Animator.Play("Idle Right");
            }
            m_Dir = key;
        }
        else
        {
            //nothing changes
        }
    }

}
