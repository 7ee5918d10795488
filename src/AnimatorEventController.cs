/*
 * Public handlers with no arguments that turn animation events into calls on GameManager and its
 * managers: they show or hide buttons, play the throw sound and move the game between states. Most
 * handlers that start the revive prompt or sound return early while ReviveManager.m_Reviving is
 * set; CallGameRevive does the reverse and acts only while reviving.
 */
using UnityEngine;

public class AnimatorEventController : MonoBehaviour
{

    private GameManager m_GameManager;

    private void Start()
    {
        m_GameManager = GameManager.instance;
    }

    public void CallGameOver()
    {
        m_GameManager.OverAnimationToOverPage();
    }

    public void CallGameStart()
    {
        m_GameManager.StartAnimationToOn();
    }

    public void PlaySFXThrow()
    {
        if (m_GameManager.m_ReviveManager.m_Reviving)
            return;

        m_GameManager.m_SFXManager.PlaySFXThrow();
    }

    public void ShowGameOverButton()
    {
        m_GameManager.m_MiscManager.m_GameOverButton.SetActive(true);
    }

    public void StartDashButtonOn()
    {
        m_GameManager.m_StartDashManager.m_StartDashButton.SetActive(true);
    }

    public void StartDashButtonOff()
    {
        m_GameManager.m_StartDashManager.m_StartDashButton.SetActive(false);
    }

    public void SetReviveManagerCurrentHitAnimator()
    {
        // During a revive the stored Animator is left unchanged.
        if (m_GameManager.m_ReviveManager.m_Reviving)
            return;

        // Stores this object's Animator for ReviveButtonOn, which slows it. That handler relies on
        // this event having fired earlier, or m_CurrentHitAnimator may be unset.
        m_GameManager.m_ReviveManager.m_CurrentHitAnimator = this.GetComponent<Animator>();
    }


    public void ReviveButtonOn()
    {
        if (m_GameManager.m_ReviveManager.m_Reviving)
            return;

        m_GameManager.m_ReviveManager.m_ReviveButton.SetActive(true);
        // Sets the float parameter "AnimSpdMultiplier" to 0.15 on the Animator that
        // SetReviveManagerCurrentHitAnimator stored.
        m_GameManager.m_ReviveManager.m_CurrentHitAnimator.SetFloat("AnimSpdMultiplier",0.15f);
    }

    public void ReviveButtonOff()
    {
        m_GameManager.m_ReviveManager.m_ReviveButton.SetActive(false);
    }

    public void SkipReviveButtonOn()
    {
        if (m_GameManager.m_ReviveManager.m_Reviving)
            return;

        m_GameManager.m_ReviveManager.m_SkipReviveButton.SetActive(true);
    }

    public void SkipReviveButtonOff()
    {
        m_GameManager.m_ReviveManager.m_SkipReviveButton.SetActive(false);
    }

    public void CallGameRevive()
    {
        // This is the reverse of the other guards: it does nothing unless a revive is in progress.
        if (!m_GameManager.m_ReviveManager.m_Reviving)
            return;

        m_GameManager.OverAnimationToOn();
    }
}
