/*
 * Drives the revive prompt. ActivateRevive sets m_Reviving and sets the current hit animator's
 * AnimSpdMultiplier to -1, while SkipRevive sets it to 1. Both of them hide both buttons.
 */
using UnityEngine;

public class ReviveManager : MonoBehaviour
{

    public GameObject m_ReviveButton;
    public GameObject m_SkipReviveButton;
    public Animator m_CurrentHitAnimator;
    public bool m_Reviving;
    public int m_RevivePrice;
    // Start is called before the first frame update
    private void Start()
    {

    }

    public void ActivateRevive()
    {
        m_Reviving = true;
        m_CurrentHitAnimator.SetFloat("AnimSpdMultiplier", -1f);
        m_ReviveButton.SetActive(false);
        m_SkipReviveButton.SetActive(false);
    }

    public void SkipRevive()
    {
        m_CurrentHitAnimator.SetFloat("AnimSpdMultiplier", 1f);
        m_ReviveButton.SetActive(false);
        m_SkipReviveButton.SetActive(false);
    }
}
