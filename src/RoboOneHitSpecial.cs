/*
 * Ends the run when a collider named "Hit Collider" enters this trigger during play. Unlike the
 * plain hit, it plays the robot's own hit animator, on the side named by m_ColliderSide. It also
 * hides the player's box and selects the TYPE_ROBO_ONE_SPECIAL game-over image.
 */
using UnityEngine;

public class RoboOneHitSpecial : MonoBehaviour
{
    public RoboController m_RoboController;
    public string m_ColliderSide;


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

        m_RoboController.m_HitAnimator.gameObject.SetActive(true);

        // m_ColliderSide must be exactly "Left" or "Right"; any other value prints a message and
        // plays no clip, but the game still ends.
        if (m_ColliderSide == "Left")
        {
            m_RoboController.m_HitAnimator.Play("Hit Left");
        }
        else if (m_ColliderSide == "Right")
        {
            m_RoboController.m_HitAnimator.Play("Hit Right");
        }
        else
        {
            print("Unknow Collider Side");
        }
        

        PlayerController player = GameManager.instance.m_PlayerController;
        player.m_BoxAnimator.gameObject.SetActive(false);

        GameManager.instance.m_NavigationManager.SetGameOverImage(NavigationManager.TYPE_ROBO_ONE_SPECIAL);
    }
}
