/*
 * A hazard that ends the run when the player's hit collider enters it during play. It plays its
 * suck-in animation, hides the player box and reports a manhole game over.
 */
using UnityEngine;

public class ManholeController : MonoBehaviour
{
    public Animator m_Animator;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (GameManager.instance.m_GameState != GameManager.GAME_ON) return;
        if (other.name != "Hit Collider") return;

        GameManager.instance.OnToOverAnimation();
        m_Animator.Play("Suck In");

        PlayerController playerController = GameManager.instance.m_PlayerController;
        playerController.m_BoxAnimator.gameObject.SetActive(false);

        GameManager.instance.m_NavigationManager.SetGameOverImage(NavigationManager.TYPE_MANHOLE);
    }
}
