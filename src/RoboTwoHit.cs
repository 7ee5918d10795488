/*
 * Ends the run when a collider named "Hit Collider" enters this robot's trigger during play. It
 * calls OnToOverAnimation, replaces the player's box sprite with its hit animation and selects the
 * TYPE_ROBO_TWO game-over image.
 */
using UnityEngine;
using TMPro;

public class RoboTwoHit : MonoBehaviour
{

    public RoboController m_RoboController;


    private void OnTriggerEnter2D(Collider2D other)
    {

        if (GameManager.instance.m_GameState != GameManager.GAME_ON)
        {
            return;
        }
        if (other.name != "Hit Collider")
        {
            return;
        }
        //Force player to die and ini press when the box is still off screen
        GameManager.instance.OnToOverAnimation();
        Animator animator = GameManager.instance.m_PlayerController.m_BoxHitAnimator;
        animator.gameObject.SetActive(true);
        animator.Play("Hit");
        PlayerController player = GameManager.instance.m_PlayerController;
        player.m_BoxAnimator.gameObject.SetActive(false);
        GameManager.instance.m_NavigationManager.SetGameOverImage(NavigationManager.TYPE_ROBO_TWO);
    }
}
