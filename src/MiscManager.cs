/*
 * Holds a scene reference to the game over button.
 */
using UnityEngine;

public class MiscManager : MonoBehaviour
{
    public GameObject m_GameOverButton;
}
