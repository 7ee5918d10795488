/*
 * Checks a fresh game's starting state: the splash state, zero coins, the first button of each
 * shop item shown, and both volumes at two dots. It also checks that the splash event leads to the
 * main page.
 */
using Xunit;

public class StartUpTests
{
    [Fact]
    public void NewGameShowsTheStartingValues()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            Assert.Equal(GameManager.GAME_SPLASH_SCREEN, gm.m_GameState);
            Assert.Equal("0", gm.m_CoinManager.m_CoinText.text);
            // Only the level-0 buy button of a workshop item is shown, and a costume offers Buy
            // rather than Equip.
            Assert.True(scene.m_Host.m_Scene.m_Buttons["Buy Vacuum 0"].gameObject.activeSelf);
            Assert.False(scene.m_Host.m_Scene.m_Buttons["Buy Vacuum 1"].gameObject.activeSelf);
            Assert.True(scene.m_Host.m_Scene.m_Buttons["Buy AnimeEye"].gameObject.activeSelf);
            Assert.False(scene.m_Host.m_Scene.m_Buttons["Equip AnimeEye"].gameObject.activeSelf);
            Assert.True(gm.m_SettingManager.m_SFXDots[1].activeSelf);
            Assert.False(gm.m_SettingManager.m_SFXDots[2].activeSelf);
            Assert.True(gm.m_SettingManager.m_BGMDots[1].activeSelf);
        }
    }

    [Fact]
    public void SplashEventOpensTheMainPage()
    {
        using (TestScene scene = new TestScene())
        {
            // Reaching the store page by tapping Shop shows that the splash event has opened the
            // main page.
            scene.Run("event SplashScreenToMainPage\ntap Shop");
            Assert.Equal(GameManager.GAME_STORE_PAGE, scene.Game.m_GameState);
        }
    }
}
