using UnityEngine;

public class PipeController : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (GameManager.instance.m_GameState != GameManager.GAME_ON) return;
        // Only the player's collider named "Hit Collider" counts; other colliders and states other
        // than GAME_ON are ignored.
        if (other.name != "Hit Collider") return;

        GameManager.instance.OnToOverAnimation();
        Animator a = GameManager.instance.m_PlayerController.m_BoxHitAnimator;
        a.gameObject.SetActive(true);
        a.Play("Hit");

        PlayerController p = GameManager.instance.m_PlayerController;
        p.m_BoxAnimator.gameObject.SetActive(false);
    }
}
