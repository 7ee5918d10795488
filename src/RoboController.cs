using System.Collections;
using UnityEngine;

public class RoboController : MonoBehaviour
{
    [Header("General")]
    public float m_DelayMax;

    [Header("Walk")]
    [Space(10)]
    public bool m_Walk;
    public float m_WalkLeftBorder;
    public float m_WalkRightBorder;
    public float m_WalkSpeed;
    public float m_WalkSpeedMin;
    public float m_WalkSpeedMax;
    public Vector3 m_WalkDir;

    [Header("Rotate")]
    [Space(10)]
    public bool m_Rotate;
    public bool m_ClockWise;
    public float m_RotSpeed;
    public float m_RotRadius;
    public Transform m_Arm;

    [Header("Expand")]
    [Space(10)]
    public bool m_Expand;
    public float m_ExpMin;
    public float m_ExpMax;
    public float m_ExpSpeed;
    private bool m_ExpDirOut = true;
    private int m_ExpToken = -1;



    [Header("Other")]
    [Space(10)]
    public Animator m_Animator;
    public Animator m_HitAnimator;
    public float m_OrderOffset;



    //Timer to delay the animation's play time
    //Add a little bit vibe to the field
    //Simulates some kind of technical error
    IEnumerator PlayAnimationWithDelay()
    {
        float delay = Random.Range(0, m_DelayMax);
        yield return new WaitForSeconds(delay);

        if (GameManager.instance.m_PowerManager.m_PowerMode == PowerManager.POWER_SIREN)
        {
        }
        else
        {
            m_Animator.Play("Idle");
        }
    }

    private void Awake()
    {
        m_WalkSpeed = Random.Range(m_WalkSpeedMin, m_WalkSpeedMax);
    }

    void Start()
    {
        StartCoroutine(PlayAnimationWithDelay());
    }

    void Update()
    {
        if (m_Walk)
        {
            Walk();
        }
        
        if (m_Rotate)
        {
            Rotate();
        }

        if (m_Expand)
        {
            Expand();
        }
    }

    private void Walk()
    {
        CheckWalkBorder();
        this.transform.localPosition += m_WalkDir * m_WalkSpeed * Time.deltaTime;
    }

    //Used to check the next frame will exceed the border or not
    //If the next frame will exceed, change the direction
    //This way make the program detect the border before the robo even exceeds it.
    //Avoid teleporting back inside from out.
    private void CheckWalkBorder()
    {
        Vector3 dis = m_WalkDir * m_WalkSpeed * Time.deltaTime;
        Vector3 nextPos = this.transform.localPosition + dis;
        float nextPosX = nextPos.x;
        if (nextPosX > m_WalkRightBorder || nextPosX < m_WalkLeftBorder)
        {
            m_WalkDir = -m_WalkDir;
        }
    }


    private void Rotate()
    {
        float sign = 1f;
        if (m_ClockWise)
        {
            sign = -1f;
        }
        m_Arm.transform.localPosition = new Vector3(m_RotRadius, 0f, 0f);
        this.transform.Rotate(sign * Vector3.forward * m_RotSpeed * Time.deltaTime);
    }

    private void Expand()
    {
        //token of -1 will keep the process going on forever
        if (m_ExpDirOut)
        {
            if (m_Arm.localScale.x < m_ExpMax)
            {
                m_Arm.localScale += new Vector3(m_ExpSpeed, m_ExpSpeed, 0f) * Time.deltaTime;
            }
            else
            {
             
                m_ExpDirOut = false;
                m_ExpToken--;
                if (m_ExpToken == 0)
                {
                    m_Expand = false;
                }
            }
        }
        else
        {
            if (m_Arm.localScale.x > m_ExpMin)
            {
                m_Arm.localScale -= new Vector3(m_ExpSpeed, m_ExpSpeed, 0f) * Time.deltaTime;
            }
            else
            {
           
                m_ExpDirOut = true;
                m_ExpToken--;
                if (m_ExpToken == 0)
                {
                    m_Expand = false;
                }
            }
        }
    }

    public void StartExpand(int n, float min, float max, float speed, bool outward)
    {
        m_Expand = true;
        //This is how many full expands the robo will do before STOP expanding
        //In Expand(), only token will decrease, scaling does not change token value.
        //When it drops to 0, stop changing anything.
        // n int: number n full expand the robo will make. If n <=0, mean infinity
        if (n <= 0)
        {
            m_ExpToken = -1;
        }
        else
        {
            //n full expand mean n expand + n shrink
            m_ExpToken = 2 * n;
        }
        m_ExpMin = min;
        m_ExpMax = max;
        m_ExpSpeed = speed;
        m_ExpDirOut = outward;

    }

    //Used to recycle Robocontroller
    //After Initialization, base position and size have changed
    public void Init(float x, float y, float scale)
    {
        transform.localPosition = new Vector3(x, y, 0);
        m_Arm.localScale = new Vector3(scale, scale, 1f);
        SpriteRenderer spriteRenderer = m_Animator.GetComponent<SpriteRenderer>();
        spriteRenderer.sortingOrder = Mathf.RoundToInt(-this.transform.position.y * 100f + m_OrderOffset);

        //Initialize hit animator, if there are any, since some robo contains them,some don't.
        if (m_HitAnimator != null)
        {
            SpriteRenderer hitSpriteRenderer = m_HitAnimator.GetComponent<SpriteRenderer>();
            hitSpriteRenderer.sortingOrder = Mathf.RoundToInt(-this.transform.position.y * 100f + m_OrderOffset);
        }
        
    }
}
