/*
 * Animates a spawned piece with three independent per-frame motions, each switched on by its own
 * flag: a bounce inside a local-position box, a spin about z while an arm is held at a radius, and
 * a scale pulse of the arm between two bounds. Init places and scales the piece and spawns one
 * randomly chosen image under the holder with the given sorting order. StartExpand (re)starts the
 * pulse with a set number of cycles.
 */
using UnityEngine;

public class TreeController : MonoBehaviour
{
    [Header("General")]
    public float m_TriggerRange;

    [Header("Walk")]
    [Space(10)]
    public bool m_Walk = false;
    public float m_WalkLeftBorder;
    public float m_WalkRightBorder;
    public float m_WalkUpBorder;
    public float m_WalkDownBorder;
    public float m_WalkSpeed;
    public Vector3 m_WalkDir;

    [Header("Rotate")]    
    [Space(10)]
    public bool m_Rotate = false;
    public bool m_ClockWise;
    public float m_RotSpeed;
    public float m_RotRadius;
    public Transform m_Arm;

    [Header("Expand")]
    [Space(10)]
    public bool m_Expand = false;
    public float m_ExpMin;
    public float m_ExpMax;
    public float m_ExpSpeed;
    
    public GameObject[] m_Images;
    public Transform m_ImageHolder;
    private bool m_ExpDirOut = true;
    /// <summary>
    /// Half-pulses left before the pulse stops; -1 keeps it going indefinitely, as the decrements
    /// never reach zero.
    /// </summary>
    private int m_ExpToken = -1;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame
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

    // helper
    private void Walk()
    {
        // Tests the position after this frame's step and flips the direction before moving, so the
        // piece turns back at a border rather than crossing it. The step is taken on the parent's
        // axes, as CheckWalkBorder reads it, so a rotating piece still keeps to its box.
        CheckWalkBorder();
        transform.localPosition += m_WalkDir * m_WalkSpeed * Time.deltaTime;
    }

    private void CheckWalkBorder()
    {
        Vector3 move = m_WalkDir * m_WalkSpeed * Time.deltaTime;
        Vector3 final = transform.localPosition + move;
        float x = final.x;
        float y = final.y;
        // Any one axis out of bounds reverses the whole vector, e.g. (1,1) hitting the right
        // border becomes (-1,-1).
        if (x > m_WalkRightBorder || x < m_WalkLeftBorder || y > m_WalkUpBorder || y < m_WalkDownBorder)
        {
            m_WalkDir = -m_WalkDir;
        } 
    }

    private void Rotate()
    {
        float dir = 1;
        if (m_ClockWise)
            dir = -1;
        // Reapplied each frame, so a change to m_RotRadius takes effect at once; the arm sits that
        // far along its parent's local x axis.
        m_Arm.transform.localPosition = new Vector3(m_RotRadius, 0, 0);
        // A positive speed turns counterclockwise about z; m_ClockWise negates it.
        transform.Rotate(dir * Vector3.forward * m_RotSpeed * Time.deltaTime);
    }

    private void Expand()
    {
        if (m_ExpDirOut)
        {
            // Only x is tested; y changes by the same step and z is left alone.
            if (m_Arm.localScale.x < m_ExpMax)
            {
                m_Arm.localScale += new Vector3(m_ExpSpeed, m_ExpSpeed, 0) * Time.deltaTime;
            }
            else
            {
                m_ExpDirOut = false;
                m_ExpToken--;
                if (m_ExpToken == 0)
                    m_Expand = false;
            }
        }
        else
        {
            if (m_Arm.localScale.x > m_ExpMin)
            {
                m_Arm.localScale -= new Vector3(m_ExpSpeed, m_ExpSpeed, 0) * Time.deltaTime;
            }
            else
            {
                m_ExpDirOut = true;
                m_ExpToken--;
                if (m_ExpToken == 0)
                    m_Expand = false;
            }
        }    
    }

    public void StartExpand(int n, float min, float max, float speed,bool outward)
    {
        m_Expand = true;
        // n = 1 starting outward: grow to max (token 2→1), shrink to min (1→0), then stop.
        if (n <= 0)
            m_ExpToken = -1;
        else
            m_ExpToken = 2 * n;
        m_ExpMin = min;
        m_ExpMax = max;
        m_ExpSpeed = speed;
        m_ExpDirOut = outward;
    }

    public void Init(float x, float y, float scaleX, float scaleY, int order)
    {
        transform.localPosition = new Vector3(x, y, 0);
        transform.localScale = new Vector3(scaleX, scaleY, 1);
        InitImage(order);
    }

    private void InitImage(int order)
    {
        // The int overload excludes the upper bound, so any entry can be picked; m_Images needs at
        // least one.
        int index = Random.Range(0, m_Images.Length);
        GameObject image = Instantiate(m_Images[index], m_ImageHolder);
        SpriteRenderer spriteRenderer = image.GetComponent<SpriteRenderer>();        
        spriteRenderer.sortingOrder = order;       
    }

}    
