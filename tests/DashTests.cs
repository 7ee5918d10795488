using UnityEngine;
using Xunit;

/// <summary>
/// These tests pin down the start dash. Buying it takes 50 coins: 60 leaves 10, and 40 is refused.
/// </summary>
public class DashTests
{
    [Fact]
    public void ABoughtDashDropsTheRigThenEndsWithAnIFrame()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            gm.m_CoinManager.AddCoin(60);
            // Buying the dash saves the coin loss at once, hides the button and turns the hit
            // collider off before the run starts.
            scene.Run("event SplashScreenToMainPage\ntap Start\nevent StartDashButtonOn\ntap StartDash");
            Assert.Equal(10, gm.m_CoinManager.m_Coin);
            Assert.Equal(10, gm.m_SaveLoadManager.Load().m_Coin);
            Assert.True(gm.m_StartDashManager.m_DashMode);
            Assert.False(gm.m_StartDashManager.m_StartDashButton.activeSelf);
            Assert.False(gm.m_PlayerController.m_HitCollider.activeSelf);

            scene.Run("event CallGameStart\nwait 1");
            // One second into the dash the rig is near y = -15, and the ball is held at x = 0.
            Assert.InRange(gm.m_PlayerController.m_Rig.position.y, -15.5f, -14.5f);
            Assert.Equal(0f, scene.Ball.position.x);
            Assert.True(gm.m_StartDashManager.m_DashMode);

            // The dash is over by 2.1 s. The hit collider stays off about one more second, so the
            // ball cannot be hit just as the dash ends.
            scene.Run("wait 1.1");
            Assert.False(gm.m_StartDashManager.m_DashMode);
            Assert.False(gm.m_PlayerController.m_HitCollider.activeSelf);
            scene.Run("wait 1");
            Assert.True(gm.m_PlayerController.m_HitCollider.activeSelf);
        }
    }

    [Fact]
    public void DashTimeCountsOnlyWhileTheGameIsOn()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            gm.m_CoinManager.AddCoin(60);
            // The run is never started here, so 3 s pass without the dash ending.
            scene.Run("event SplashScreenToMainPage\ntap Start\nevent StartDashButtonOn\ntap StartDash\nwait 3");
            Assert.True(gm.m_StartDashManager.m_DashMode);
        }
    }

    [Fact]
    public void TooFewCoinsBuyNoDash()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            // Below the price nothing is taken and the button stays up for another try.
            gm.m_CoinManager.AddCoin(40);
            scene.Run("event SplashScreenToMainPage\ntap Start\nevent StartDashButtonOn\ntap StartDash");
            Assert.Equal(40, gm.m_CoinManager.m_Coin);
            Assert.False(gm.m_StartDashManager.m_DashMode);
            Assert.True(gm.m_StartDashManager.m_StartDashButton.activeSelf);
        }
    }
}
