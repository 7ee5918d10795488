/*
 * A hazard that ends the run when the player's hit collider touches it during play. It swaps its
 * idle animator for a hit animator, hides the player box and reports a manhole-type game over.
 * Init positions and scales it and sets its draw order from its world height.
 */
using UnityEngine;

public class FaceController : MonoBehaviour
{
    public Animator m_Animator;
    public Animator m_HitAnimator;
    public float m_OrderOffset;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (GameManager.instance.m_GameState != GameManager.GAME_ON) return;
        // Only a collider named exactly "Hit Collider" counts; other colliders are ignored.
        if (other.name != "Hit Collider") return;

        GameManager.instance.OnToOverAnimation();
        m_Animator.gameObject.SetActive(false);
        m_HitAnimator.gameObject.SetActive(true);
        
        PlayerController playerController = GameManager.instance.m_PlayerController;
        playerController.m_BoxAnimator.gameObject.SetActive(false);

        GameManager.instance.m_NavigationManager.SetGameOverImage(NavigationManager.TYPE_MANHOLE);
    }

    public void Init(float x, float y, float scale)
    {
        transform.localPosition = new Vector3(x, y, 0);
        transform.localScale = new Vector3(scale, scale, 1);

        SpriteRenderer spriteRenderer = m_Animator.GetComponent<SpriteRenderer>();
        // Lower objects draw on top: at world y -3.2 with offset 5, the order is round(320 + 5) =
        // 325. Both renderers get the same order, so swapping animators keeps the layering.
        spriteRenderer.sortingOrder = Mathf.RoundToInt(-transform.position.y * 100 + m_OrderOffset);
        SpriteRenderer hitSpriteRenderer = m_HitAnimator.GetComponent<SpriteRenderer>();
        hitSpriteRenderer.sortingOrder = Mathf.RoundToInt(-transform.position.y * 100 + m_OrderOffset);
    }
}
