/*
 * Checks the settings and credit pages: volume steps, the mixer values and dot counts that follow
 * them, saving, and where the rig moves for each page. Mixer reads a named exposed mixer parameter
 * and fails the test if it is missing. Dots counts the active dots in a row.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
    private static float Mixer(GameManager gm, string name)
    {
        float value;
        Assert.True(gm.m_AudioMixerManager.m_MainMixer.GetFloat(name, out value));
        return value;
    }

    private static int Dots(GameObject[] dots)
    {
        return System.Array.FindAll(dots, d => d.activeSelf).Length;
    }

    [Fact]
    public void VolumesStepWithinZeroToFourWithTheirMixerValuesAndDots()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            AudioMixerManager audio = gm.m_AudioMixerManager;
            scene.Run("event SplashScreenToMainPage\ntap Settings");
            Assert.Equal(GameManager.GAME_SETTINGS_PAGE, gm.m_GameState);
            Assert.Equal(30f, gm.m_PlayerController.m_Rig.position.x);

            // The SFX level starts at 2. One step up gives level 3, mixer 5 and three dots, and
            // the new level is saved at once.
            scene.Run("tap SFXUp");
            Assert.Equal(3, audio.m_SFXVolumeLevel);
            Assert.Equal(5f, Mixer(gm, "SFXVolume"));
            Assert.Equal(3, Dots(gm.m_SettingManager.m_SFXDots));
            Assert.Equal(3, gm.m_SaveLoadManager.Load().m_SFXVolumeLevel);
            // Two more ups stop at level 4 (mixer 10), so the second one has no effect. Two downs
            // then bring the level back to 2, which maps to mixer 0.
            scene.Run("tap SFXUp\ntap SFXUp");
            Assert.Equal(4, audio.m_SFXVolumeLevel);
            Assert.Equal(10f, Mixer(gm, "SFXVolume"));
            Assert.Equal(4, Dots(gm.m_SettingManager.m_SFXDots));
            scene.Run("tap SFXDown\ntap SFXDown");
            Assert.Equal(0f, Mixer(gm, "SFXVolume"));

            // BGM also starts at level 2. One down gives -10, and further downs stop at level 0,
            // mixer -20, with no dots.
            scene.Run("tap BGMDown");
            Assert.Equal(-10f, Mixer(gm, "BGMVolume"));
            scene.Run("tap BGMDown\ntap BGMDown");
            Assert.Equal(0, audio.m_BGMVolumeLevel);
            Assert.Equal(-20f, Mixer(gm, "BGMVolume"));
            Assert.Equal(0, Dots(gm.m_SettingManager.m_BGMDots));
            Assert.Equal(0, gm.m_DataManager.m_BGMVolumeLevel);
            scene.Run("tap BGMUp");
            Assert.Equal(1, Dots(gm.m_SettingManager.m_BGMDots));
        }
    }

    [Fact]
    public void CreditsOpenFromSettingsAndMainGoesBack()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            scene.Run("event SplashScreenToMainPage\ntap Settings\ntap Credit");
            Assert.Equal(GameManager.GAME_CREDIT_PAGE, gm.m_GameState);
            // Credit moves the rig to x 60 and leaves the settings button active. Main puts the
            // rig back at 0.
            Assert.Equal(60f, gm.m_PlayerController.m_Rig.position.x);
            Assert.True(gm.m_NavigationManager.m_SettingsButton.gameObject.activeSelf);

            scene.Run("tap Main");
            Assert.Equal(GameManager.GAME_MAIN_PAGE, gm.m_GameState);
            Assert.Equal(0f, gm.m_PlayerController.m_Rig.position.x);
        }
    }
}
