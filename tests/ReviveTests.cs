/*
 * Checks the revive choice after the ball dies at the boundary. It covers paying 100 coins to go
 * on with a short spell with the hit collider off, having too few coins, skipping to the game-over
 * button, and the position fix used on revive. The animation events that the hit clip would send
 * are fired as scripted event lines.
 */
using UnityEngine;
using Xunit;

public class ReviveTests
{
    /// <summary>
    /// A run that ends at the left boundary, with the hit clip's events, sent right after the
    /// death frame, up to the revive choice.
    /// </summary>
    private static void DieAtTheBoundary(TestScene scene, int coins)
    {
        // Coins are added before the run so the revive cost can be checked against them.
        scene.Game.m_CoinManager.AddCoin(coins);
        scene.StartRun();
        // Steps single frames with no input until the run leaves GAME_ON.
        while (scene.Game.m_GameState == GameManager.GAME_ON)
        {
            scene.Frames(1);
        }
        scene.Run("event SetReviveManagerCurrentHitAnimator\nevent ReviveButtonOn\nevent SkipReviveButtonOn");
    }

    [Fact]
    public void ReviveSpendsCoinsAndGoesOnWithAnIFrame()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            PlayerController player = gm.m_PlayerController;
            DieAtTheBoundary(scene, 150);
            Assert.Same(player.m_BoxHitAnimator, gm.m_ReviveManager.m_CurrentHitAnimator);
            // While the choice is showing, the hit clip plays at 0.15 speed.
            Assert.Equal(0.15f, player.m_BoxHitAnimator.GetFloat("AnimSpdMultiplier"));

            // Revive costs 100, so 150 becomes 50, and the new balance is saved at once. The hit
            // clip is set to play backwards at -1.
            scene.Run("tap Revive");
            Assert.Equal(50, gm.m_CoinManager.m_Coin);
            Assert.Equal(50, gm.m_SaveLoadManager.Load().m_Coin);
            Assert.Equal(-1f, player.m_BoxHitAnimator.GetFloat("AnimSpdMultiplier"));
            Assert.False(gm.m_ReviveManager.m_ReviveButton.activeSelf);

            // The revive event restarts play with the ball at x -4.5 heading right, the normal
            // visuals and the pause button. The hit collider stays off. By 1.1 s it is back on and
            // the ball has moved inward.
            scene.Run("event CallGameRevive");
            Assert.Equal(GameManager.GAME_ON, gm.m_GameState);
            Assert.False(gm.m_ReviveManager.m_Reviving);
            Assert.Equal(-4.5f, scene.Ball.position.x);
            Assert.True(player.m_HoriDir.x > 0);
            Assert.False(player.m_BoxHitAnimator.gameObject.activeSelf);
            Assert.True(player.m_BoxAnimator.gameObject.activeSelf);
            Assert.True(gm.m_PauseManager.m_PauseButton.activeSelf);
            Assert.False(player.m_HitCollider.activeSelf);

            scene.Run("wait 1.1");
            Assert.Equal(GameManager.GAME_ON, gm.m_GameState);
            Assert.True(player.m_HitCollider.activeSelf);
            Assert.True(scene.Ball.position.x > -4.5f);
        }
    }

    [Fact]
    public void TooFewCoinsReviveNothing()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            DieAtTheBoundary(scene, 99);
            // With 99 coins the tap does nothing: no coins are spent, the state stays
            // GAME_OVER_ANIMATION and the button stays visible.
            scene.Run("tap Revive\nevent CallGameRevive");
            Assert.Equal(99, gm.m_CoinManager.m_Coin);
            Assert.Equal(GameManager.GAME_OVER_ANIMATION, gm.m_GameState);
            Assert.True(gm.m_ReviveManager.m_ReviveButton.activeSelf);
        }
    }

    [Fact]
    public void SkipHidesTheChoiceAndTheClipShowsTheGameOverButton()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            DieAtTheBoundary(scene, 150);
            // Skipping hides both buttons, returns the clip to normal speed and spends nothing.
            // The clip's ShowGameOverButton event then shows the game-over button.
            scene.Run("tap SkipRevive");
            Assert.False(gm.m_ReviveManager.m_ReviveButton.activeSelf);
            Assert.False(gm.m_ReviveManager.m_SkipReviveButton.activeSelf);
            Assert.Equal(1f, gm.m_PlayerController.m_BoxHitAnimator.GetFloat("AnimSpdMultiplier"));
            Assert.Equal(150, gm.m_CoinManager.m_Coin);

            scene.Run("event ShowGameOverButton");
            Assert.True(gm.m_MiscManager.m_GameOverButton.activeSelf);
        }
    }

    [Fact]
    public void TheReviveAdjustClampsTheBallAndHeadsItToTheCentre()
    {
        using (TestScene scene = new TestScene())
        {
            PlayerController player = scene.Game.m_PlayerController;
            // A ball at x 6 is clamped to 4.5 and turned left, with y untouched. At x 0 it is left
            // in place and heads right.
            scene.Ball.position = new Vector3(6f, 1f, 0f);
            player.BoundryReviveAdjust();
            Assert.Equal(4.5f, scene.Ball.position.x);
            Assert.Equal(1f, scene.Ball.position.y);
            Assert.Equal(Vector3.left, player.m_HoriDir);

            scene.Ball.position = new Vector3(0f, 1f, 0f);
            player.BoundryReviveAdjust();
            Assert.Equal(0f, scene.Ball.position.x);
            Assert.Equal(Vector3.right, player.m_HoriDir);
        }
    }
}
