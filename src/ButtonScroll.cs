/*
 * Each LateUpdate first runs CheckFinger, which may change the mode, then moves the anchor for
 * that mode. Holding drags the anchor toward the finger's offset from where the hold began, capped
 * at m_MoveSpd. Release turns the last frame's finger movement into momentum that decays. Leaving
 * the range switches to RETURN, which pulls the anchor back to the nearer bound. A new hold inside
 * the rect interrupts momentum or return at any time.
 */
using UnityEngine;

/// <summary>
/// Drag-to-scroll list in GAME_STORE_PAGE. It follows the finger while held, coasts after release,
/// then springs back into the range from m_AnchorYRangeMin to m_AnchorYRangeMax.
/// </summary>
public class ButtonScroll : Button
{
    private GameManager m_GameManager;
    private InputManager m_InputManager;

    private Vector3 m_HoldStartAnchorPos;
    private Vector2 m_HoldStartFingerPos;

    public float m_AnchorYRangeMin;
    public float m_AnchorYRangeMax;

    public float m_ReturnSpd;
    public float m_MoveSpd;

    public Vector2 m_LastFingerPos;
    public Vector2 m_FingerPos;

    public Vector3 m_Momentum;
    public float m_MomentumMultiplier;
    public float m_MomentumDecrease;
    public float m_MomentumYMin;

    public float m_ScollBarTopBorder;
    public float m_ScollBarBottomBorder;

    private void Start()
    {
        m_GameManager = GameManager.instance;
        m_InputManager = m_GameManager.m_InputManager;
    }

    /// <summary>
    /// True when the finger's y, in FingerToScreenPosition units, is above m_ScollBarTopBorder or
    /// below m_ScollBarBottomBorder. Such holds are not taken as drags.
    /// </summary>
    private bool SpecialCase()
    {
        float f = FingerToScreenPosition(m_InputManager.m_Finger).y;
        if (f > m_ScollBarTopBorder || f < m_ScollBarBottomBorder)
            return true;

        return false;
    }

    private void LateUpdate()
    {
        if (m_GameManager.m_GameState != GameManager.GAME_STORE_PAGE)
            return;

        // Because this runs first, a release switches to MODE_MOMENTUM and the momentum block
        // below applies its first step in the same frame.
        CheckFinger();

        if (m_Mode == Button.MODE_HOLD)
        {
            Vector2 currentF = FingerToScreenPosition(m_InputManager.m_Finger);
            float yDist = currentF.y - m_HoldStartFingerPos.y;
            Vector3 desiredAnchorPos = ( m_HoldStartAnchorPos + new Vector3(0f, yDist, 0f) );
            // Dividing by deltaTime gives a speed that can be compared with m_MoveSpd; Translate
            // then multiplies it back. For example, a gap of 0.5 at deltaTime 0.02 is 25 per
            // second; with m_MoveSpd 10 the step becomes 10 × 0.02 = 0.2.
            Vector3 toMove = ( desiredAnchorPos - m_Anchor.localPosition ) / Time.deltaTime;
            Vector3 dir = toMove.normalized;

            if (toMove.sqrMagnitude > m_MoveSpd * m_MoveSpd)
                toMove = dir * m_MoveSpd;

            m_Anchor.Translate( toMove * Time.deltaTime );

            // Keeps the last two finger positions so the release can read one frame's movement.
            m_LastFingerPos = m_FingerPos;
            m_FingerPos = currentF;
        }

        if (m_Mode == Button.MODE_MOMENTUM)
        {
            float anchorY = m_Anchor.transform.localPosition.y;
            // Leaving the range ends coasting. Half the momentum is kept and added to the pull in
            // MODE_RETURN, where it keeps decaying.
            if (anchorY < m_AnchorYRangeMin || anchorY > m_AnchorYRangeMax)
            {
                m_Mode = Button.MODE_RETURN;
                m_Momentum *= 0.5f;
                return;
            }

            // Momentum is applied per frame and not scaled by deltaTime.
            m_Anchor.Translate(m_Momentum);
            // For example, m_MomentumDecrease 0.1 keeps 90% each frame, so momentum 1 drops below
            // m_MomentumYMin 0.1 after about 22 frames.
            m_Momentum *= ( 1f - m_MomentumDecrease );

            if ( Mathf.Abs(m_Momentum.y) < m_MomentumYMin )
            {
                m_Mode = Button.MODE_IDLE;
                return;
            }
        }

        if (m_Mode == Button.MODE_RETURN)
        {
            float y = m_Anchor.transform.localPosition.y;
            // Once the anchor is back in range the return ends; the anchor is not snapped to the
            // bound.
            if (y >= m_AnchorYRangeMin && y <= m_AnchorYRangeMax)
            {
                m_Mode = Button.MODE_IDLE;
                return;
            }

            Vector3 currentAnchor = m_Anchor.transform.localPosition;
            // The target has x and z set to 0, so the pull also draws the anchor's x and z toward
            // 0.
            Vector3 desiredAnchor = (y > m_AnchorYRangeMax) ? new Vector3(0, m_AnchorYRangeMax, 0)
                                                            : new Vector3(0, m_AnchorYRangeMin, 0);
            Vector3 toMove = ( desiredAnchor - currentAnchor );
            // Covers m_ReturnSpd × deltaTime of the remaining gap each frame, plus leftover
            // momentum. For example, a gap of 2 with speed 5 and deltaTime 0.02 moves 0.2.
            Vector3 translation = toMove * m_ReturnSpd * Time.deltaTime + m_Momentum;

            m_Momentum *= ( 1f - m_MomentumDecrease );
            m_Anchor.Translate(translation);
        }

    }

    void CheckFinger()
    {
        switch (m_InputManager.m_State)
        {
            case InputManager.IS_HOLD:
                {
                    if (CheckRect(m_InputManager.m_Finger))
                    {
                        // Holds in the border bands are neither taken nor eaten, so other buttons
                        // can use them.
                        if(SpecialCase())
                        {
                            return;
                        }
                        m_Mode = Button.MODE_HOLD;
                        // The start finger and anchor positions are the fixed reference for the
                        // drag; later frames measure only the offset from them.
                        m_HoldStartFingerPos = FingerToScreenPosition(m_InputManager.m_Finger);
                        m_HoldStartAnchorPos = m_Anchor.transform.localPosition;
                        EatInput();
                        m_FingerPos = m_HoldStartFingerPos;
                    }
                }
                break;

            case InputManager.IS_RELEASE:
                {
                    if (m_Mode == Button.MODE_HOLD)
                    {
                        m_Mode = Button.MODE_MOMENTUM;
                        float toMoveY = m_FingerPos.y - m_LastFingerPos.y;
                        // Momentum is the last frame's finger movement times the multiplier. For
                        // example, 0.05 × 1.5 moves 0.075 per frame at first.
                        m_Momentum = new Vector3(0f, toMoveY * m_MomentumMultiplier, 0f);
                        EatInput();
                    }
                }
                break;

            case InputManager.IS_NORMAL:
                break;

            // Prints an error for states outside the three handled.
            default:
                print("ERROR: CheckFinger() hit default");
                break;
        }
    }
}
