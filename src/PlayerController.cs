/*
 * Moves the player through the level: the rig travels along m_VertDir while the ball swings left
 * or right inside it, and both speeds grow with score. Update runs only in GAME_ON and, in order,
 * recomputes the speed multipliers, moves, checks the side boundary and sets the box's sort order.
 * Turn flips the direction and the animation. Item effects change speed, pickup radius and size
 * until ClearItemEffect. PlayerControllerStart must run first, fetching the managers before Init
 * resets position, speeds, animators and power visuals.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{

    public Transform m_Rig;
    public Transform m_Ball;
    public Vector3 m_VertDir;           //vert means vertical
    public Vector3 m_HoriDir;           //hori means horizontal

    public float m_HoriSpeed;
    public float m_VertSpeed;

    public float m_HoriSpeedStart;
    public float m_VertSpeedStart;

    public Vector3 m_RigStartPos;
    public Vector3 m_BallStartLocalPos;
    public Transform m_BallMass;
    public Vector3 m_BallMassStartRot;

    public ParticleSystem m_Trail;
    /// <summary>
    /// The boundary is hit once the ball's world x goes past plus or minus this value.
    /// </summary>
    public float m_BoundryRange;    //a x value player can't move to

    //Move state
    public string m_MoveMode;
    /// <summary>
    /// Animation state names are built as "Move Left " or "Move Right " followed by one of these
    /// values, for example "Move Right Vacuum", so the Animator needs a state for each combination.
    /// </summary>
    public const string MOVE_MODE_NORMAL = "Normal";
    public const string MOVE_MODE_MONSTER = "Monster";
    public const string MOVE_MODE_VACUUM = "Vacuum";
    public const string MOVE_MODE_BIRD = "Bird";



    public CircleCollider2D m_ShadowCollider;

    ScoreManager m_ScoreManager;
    PowerManager m_PowerManager;
    StartDashManager m_StartDashManager;

    //Sprite order
    public SpriteRenderer m_BallSpriteOrange;
    public Animator m_BoxAnimator;
    public Animator m_BoxHitAnimator;           //animator for hit animation, which is displayed when player hits
    public Animator m_MiscAnimator;
    public float m_OrderOffset;

    //Speed Up with score
    public float m_SpeedUpRate;

    public float m_HoriSpeedMultiplier;
    public float m_VertSpeedMultiplier;
    
    //Item effect
    public float m_SpeedBuff;               //+%
    public CircleCollider2D m_PickUpCollider;
    public float m_PickUpColliderDefaultRadius;

    public Vector3 m_BallDefaultScale;
    public GameObject m_HitCollider;

    //=======Power========
    [Header("Power")]
    [Space(10)]
    public GameObject m_Siren;
    public GameObject m_Vacuum;
    public GameObject m_Dragonfly;

    //=======Costume========
    [Header("Costume")]
    [Space(10)]
    public int m_CostumeID;
    /// <summary>
    /// Indexed by m_CostumeID. A value of -1 means no costume, and ShowCostume and HideCostume then
    /// do nothing.
    /// </summary>
    public GameObject[] m_CostumeList;

    //Methods
    public void Init()
    {
        m_HoriDir = Vector3.left;
        m_VertDir = Vector3.down;
        m_HoriSpeed = m_HoriSpeedStart;
        m_VertSpeed = m_VertSpeedStart;
        m_Ball.localPosition = m_BallStartLocalPos;
        m_BallMass.localEulerAngles = m_BallMassStartRot;

        TrailPlay();

        m_SpeedBuff = 0;
        m_PickUpCollider.radius = m_PickUpColliderDefaultRadius;
        m_Ball.localScale = m_BallDefaultScale;

        // Clearing the sprite blanks the box until an animation assigns one.
        m_BoxAnimator.GetComponent<SpriteRenderer>().sprite = null;
        m_BoxHitAnimator.gameObject.SetActive(false);

        m_Siren.SetActive(false);
        m_MoveMode = MOVE_MODE_NORMAL;

        m_ShadowCollider.radius = 0.2f;
    }
    
    public void PlayerControllerStart()
    {
        m_ScoreManager = GameManager.instance.m_ScoreManager;
        m_PowerManager = GameManager.instance.m_PowerManager;
        m_StartDashManager = GameManager.instance.m_StartDashManager;
        Init();
    }

    void Update()
    {
        // Movement and speed-up run only in GAME_ON.
        if (GameManager.instance.m_GameState != GameManager.GAME_ON) return;

        SpeedUp();
        Move();
        CheckBoundry();
        DynamicSpriteOrder();
    }

    void Move()
    {
        // Dash takes priority over powers; during dash and the dragonfly power the ball does not
        // move sideways.
        if (m_StartDashManager.m_DashMode)
        {
            // During dash the rig moves only at m_DashSpeed; the score multiplier and the speed
            // buff are not applied.
            m_Rig.Translate(m_StartDashManager.m_DashSpeed * m_VertDir * Time.deltaTime);
        }
        else if (m_PowerManager.m_PowerMode == PowerManager.POWER_DRAGONFLY)
        {
            m_Rig.Translate(m_PowerManager.m_DragonflySpeedMultiplier * m_VertSpeed * m_VertDir *
                        m_VertSpeedMultiplier * (1 + m_SpeedBuff) * Time.deltaTime);
        }
        else
        {
            m_Rig.Translate(m_VertSpeed * m_VertDir * m_VertSpeedMultiplier * (1 + m_SpeedBuff) * Time.deltaTime);
            // The ball moves along m_HoriDir relative to the rig, so its sideways offset keeps
            // building until Turn reverses it or the boundary is reached.
            m_Ball.Translate(m_HoriSpeed * m_HoriDir * m_HoriSpeedMultiplier * (1 + m_SpeedBuff) * Time.deltaTime);
        }
    }

    /// <summary>
    /// Both this and GetPlayerDistance negate y so that downward travel reads as a positive value.
    /// This one uses the ball's y, while GetPlayerDistance uses the rig's y.
    /// </summary>
    public float GetLocation()
    {
        return -m_Ball.position.y;
    }

    public void Turn()
    {
        m_HoriDir *= -1;
        // Negating the Euler angles mirrors the ball mass tilt for the new direction; for example,
        // (0, 0, 15) becomes (0, 0, -15).
        m_BallMass.localEulerAngles *= -1;

        if (m_HoriDir.x > 0)
        {
            m_BoxAnimator.Play("Move Right " + m_MoveMode);
        }
        else
        {
            m_BoxAnimator.Play("Move Left " + m_MoveMode);
        }
    }

    public void ChangeMoveMode(string mode)
    {
        // An unknown string leaves the current mode and animation unchanged and only logs.
        switch (mode)
        {
            case MOVE_MODE_NORMAL:
                m_MoveMode = MOVE_MODE_NORMAL;
                UpdateMoveAnimation();
                break;
            case MOVE_MODE_MONSTER:
                m_MoveMode = MOVE_MODE_MONSTER;
                UpdateMoveAnimation();
                break;
            case MOVE_MODE_VACUUM:
                m_MoveMode = MOVE_MODE_VACUUM;
                UpdateMoveAnimation();
                break;
            case MOVE_MODE_BIRD:
                m_MoveMode = MOVE_MODE_BIRD;
                UpdateMoveAnimation();
                break;
            default:
                print("ERROR:Unknow move mode");
                break;
        }
    }

    void UpdateMoveAnimation()
    {
        if (m_HoriDir.x < 0)
        {
            m_BoxAnimator.Play("Move Left " + m_MoveMode);
        }
        else
        {
            m_BoxAnimator.Play("Move Right " + m_MoveMode);
        }
    }

    void TrailPlay()
    {
        m_Trail.Play();
    }

    public void TrailStop()
    {
        m_Trail.Stop();
    }

    void CheckBoundry()
    {
        float x = m_Ball.transform.position.x;

        if (x < -m_BoundryRange || x > m_BoundryRange)
        {
            BoundryGameOver();
        }
    }

    void BoundryGameOver()
    {
        GameManager.instance.OnToOverAnimation();
        m_BoxHitAnimator.gameObject.SetActive(true);
        m_BoxHitAnimator.Play("Hit");
        m_BoxAnimator.gameObject.SetActive(false);
        GameManager.instance.m_NavigationManager.SetGameOverImage(NavigationManager.TYPE_BOUNDRY);
    }

    /// <summary>
    /// Points the ball toward the centre and clamps x into range. An x at or left of 0 heads right;
    /// for example, a range of 3 and an x of 3.4 give x 3 heading left.
    /// </summary>
    public void BoundryReviveAdjust()
    {
        Vector3 newPos = m_Ball.transform.position;
        float x = newPos.x;

        if (x <= 0) m_HoriDir = Vector3.right;
        if (x > 0) m_HoriDir = Vector3.left;

        x = Mathf.Clamp(x, -m_BoundryRange, m_BoundryRange);
        m_Ball.transform.position = new Vector3(x, newPos.y, newPos.z);
    }

    public void ShopMode()
    {
        m_Ball.gameObject.SetActive(false);
    }

    public void PlayMode()
    {
        m_Ball.gameObject.SetActive(true);
    }

    public float GetPlayerDistance()
    {
        return - m_Rig.position.y;
    }

    public void PlayerBallDesolate(float percent)
    {
        Color c = m_BallSpriteOrange.color;
        c.a = percent;
        m_BallSpriteOrange.color = c;
    }

    public void PlayPoofAnimation()
    {
        m_MiscAnimator.Play("Poof", -1, 0f);
    }

    public void PlayBoxAnimation()
    {
        if (m_HoriDir.x < 0)
        {
            m_BoxAnimator.Play("Move Left " + m_MoveMode);
        }
        else
        {
            m_BoxAnimator.Play("Move Right " + m_MoveMode);
        }
    }

    void DynamicSpriteOrder()
    {
        SpriteRenderer boxSpriteReference = m_BoxAnimator.GetComponent<SpriteRenderer>();
        // The sort order follows depth: a ball y of -2.5 with an offset of 10 gives 260, so the
        // box draws above objects higher up the screen.
        boxSpriteReference.sortingOrder = Mathf.RoundToInt(- m_Ball.position.y * 100 + m_OrderOffset);
        if (m_PowerManager.m_PowerMode == PowerManager.POWER_DRAGONFLY || m_StartDashManager.m_DashMode)
        {
            // During the dragonfly power or dash the box is forced back to order 0.
            boxSpriteReference.sortingOrder = 0;
        }
    }

    void SpeedUp()
    {
        float position = m_ScoreManager.m_Score;
        // Example: a rate of 0.5 and a score of 200 give a vertical multiplier of 2 and a
        // horizontal one of 1.5, because the horizontal multiplier grows at half the rate.
        m_VertSpeedMultiplier = 1 + m_SpeedUpRate * position / 100;
        m_HoriSpeedMultiplier = 1 + 0.5f * m_SpeedUpRate * position / 100;
    }

    /// <summary>
    /// Fraction added to 1 in Move, so 0.25 gives 1.25 times speed. Negative totals are floored at
    /// 0.
    /// </summary>
    public void SpeedBuffAdd(float a)
    {
        m_SpeedBuff += a;
        if (m_SpeedBuff < 0)
        {
            m_SpeedBuff = 0;
        }
    }

    /// <summary>
    /// Multipliers compound, so 1.5 applied twice gives 2.25 times the radius. Init and
    /// ClearItemEffect restore the default.
    /// </summary>
    public void PickUpRangeMultiply(float a)
    {
        m_PickUpCollider.radius *= a;
    }

    public void SizeMultiply(float a)
    {
        m_Ball.localScale *= a;
    }


    /// <summary>
    /// Disables the hit collider and half-fades the box for time seconds, 1 by default. Each call
    /// starts its own coroutine, so with overlapping calls the first to finish turns the collider
    /// back on.
    /// </summary>
    public void StartIFrame(float time = 1)
    {
        m_HitCollider.SetActive(false);
        m_BoxAnimator.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        StartCoroutine(IFrame(time));
    }

    IEnumerator IFrame(float time)
    {
        yield return new WaitForSeconds(time);
        m_HitCollider.SetActive(true);
        m_BoxAnimator.GetComponent<SpriteRenderer>().color = Color.white;
    }

    public void ClearItemEffect()
    {
        m_SpeedBuff = 0;
        m_PickUpCollider.radius = m_PickUpColliderDefaultRadius;
        m_Ball.localScale = m_BallDefaultScale;
    }

    //Costume
    public void ShowCostume()
    {
        if (m_CostumeID == -1) return;
        m_CostumeList[m_CostumeID].SetActive(true);
    }

    public void HideCostume()
    {
        if (m_CostumeID == -1) return;
        m_CostumeList[m_CostumeID].SetActive(false);
    }
}
