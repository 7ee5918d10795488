using UnityEngine;

public class InputManager : MonoBehaviour
{
    public Vector2 startPos, direction, endPos;
    
    public int m_State;
    public const int IS_NORMAL = 0;
    public const int IS_HOLD = 1;
    public const int IS_RELEASE = 2;

    public Vector2 m_Finger;

    public float m_MinSwipeRadius;

    /// <summary>
    /// m_State lasts one frame. IS_HOLD and IS_RELEASE are seen only in the frame the touch
    /// began or ended.
    /// </summary>
    void Update()
    {
        m_State = IS_NORMAL;

        GetTouchInput();
    }

    private void GetMouseInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 point = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            m_Finger = point;
            m_State = IS_HOLD;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Vector2 point = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            m_Finger = point;
            m_State = IS_RELEASE;
        }
        else if (Input.GetMouseButton(0))
        {
            Vector2 point = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            m_Finger = point;
        }
    }

    /// <summary>
    /// Only the first touch is read and other fingers are ignored. A canceled touch never sets
    /// IS_RELEASE.
    /// </summary>
    private void GetTouchInput()
    {
        if (Input.touchCount > 0) // If there are touches
        {
            Touch t = Input.GetTouch(0);
        
            switch (t.phase) {//see what phase the touch is in
                case TouchPhase.Began:  //the first frame of the touch
                    startPos = t.position;
                    m_Finger = t.position;
                    m_State = IS_HOLD;
                    break;
                case TouchPhase.Moved:  //a finger is moving and touching the screen
                    // Measured from where the touch began, not from the previous frame.
                    direction = t.position - startPos;
                    m_Finger = t.position;
                    break;
                case TouchPhase.Ended:  //the last frame of the touch
                    endPos = t.position;
                    CheckSwipe();   // Check for swipe.

                    m_Finger = t.position;
                    m_State = IS_RELEASE;
                    break;
                case TouchPhase.Stationary: //the finger has not moved
                    break;
                case TouchPhase.Canceled:   //touch is canceled
                    break;
                default:
                    print("ERROR: touch control hit default");
                    break;
            }
        }
    }

    /// <summary>
    /// A swipe must travel farther than m_MinSwipeRadius. Comparing squared lengths avoids a square
    /// root.
    /// </summary>
    private void CheckSwipe()
    {
        Vector2 delta = endPos - startPos;
        if (delta.sqrMagnitude > m_MinSwipeRadius * m_MinSwipeRadius)
        {
            if (delta.x < delta.y)
            {
            }
            
        }
        else
        {
        }
        
    }
}
