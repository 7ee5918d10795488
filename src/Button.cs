/*
 * Base for touch buttons. Update rebuilds m_Rect every frame from the anchor position and the set
 * size. Subclasses test the finger against it with CheckRect, then call EatInput to reset
 * InputManager to IS_NORMAL so that code reading the state later sees no press or release.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
    [Header("General")]
    [Space(10f)]
    public Rect m_Rect;
    public Transform m_Anchor;
    public float m_Width;
    public float m_Height;

    public int m_Mode;
    
    public const int MODE_IDLE          = 0;
    public const int MODE_HOLD          = 1;
    public const int MODE_RETURN        = 2;
    public const int MODE_MOMENTUM      = 3;

    public float m_OffsetX;
    public float m_OffsetY;

    private void Update()
    {
        BuildRect();
    }

    void BuildRect()
    {
        // A Rect's x and y are its minimum corner, so the anchor marks the lower-left of the hit
        // area, in world units.
        m_Rect = new Rect( m_Anchor.position.x, m_Anchor.position.y, m_Width, m_Height );
    }

    /// <summary>
    /// Converts pixels to units with the screen centre as origin and 100 pixels per unit. For
    /// example, on a 1080x1920 screen a finger at (640, 960) gives (1, 0).
    /// </summary>
    public Vector2 FingerToScreenPosition(Vector2 vFinger)
    {
        float h = Screen.height;
        float w = Screen.width;

        float xx = (vFinger.x - w / 2) / 100;
        float yy = (vFinger.y - h / 2) / 100;

        return new Vector2( xx, yy );
    }


    protected bool CheckRect(Vector2 vFinger)
    {
        Vector2 point = FingerToScreenPosition(vFinger);
        // The offset shifts the finger point before the test; ButtonGameOver sets m_OffsetY to the
        // player rig's y.
        point += new Vector2(m_OffsetX, m_OffsetY);
        return m_Rect.Contains(point);
    }

    protected void EatInput()
    {
        InputManager input = GameManager.instance.m_InputManager;
        input.m_State = InputManager.IS_NORMAL;
    }
}
