/*
 * Checks that progress survives a restart: one TestScene plays and saves, then a second scene
 * opened on the same save folder must load it all back. The inner scene is disposed first, and
 * each Dispose deletes the folder, so every check on the loaded game has to happen inside the
 * inner using block.
 */
using System.Reflection;
using Xunit;

public class SaveTests
{
    [Fact]
    public void APlayedGameComesBackAfterARestart()
    {
        using (TestScene first = new TestScene())
        {
            GameManager gm = first.Game;
            // 400 coins, minus the Bird 0 upgrade and the Mustache together, leave the 150 checked
            // after reload.
            gm.m_CoinManager.AddCoin(400);
            gm.m_OilManager.AddOil(3);
            gm.m_ExtraLifeManager.AddGoldenFeather(2);
            first.Run("event SplashScreenToMainPage\ntap Shop\ntap \"Buy Bird 0\"\ntap Yes\ntap Closet\ntap \"Buy Mustache\"\ntap Yes\ntap \"Equip Mustache\"");
            // SFXDown moves the SFX level from its starting 2 to 1, which reloads as mixer -10
            // with one dot, while BGM stays at 0. The single played run counts as one match.
            first.Run("tap Settings\ntap SFXDown\ntap Main\ntap Start\nevent CallGameStart\nwait 3\nevent CallGameOver");
            int best = gm.m_ScoreManager.m_BestScore;

            using (TestScene second = new TestScene(first.m_SaveFolder))
            {
                GameManager again = second.Game;
                Assert.Equal(150, again.m_CoinManager.m_Coin);
                Assert.Equal("150", again.m_CoinManager.m_CoinText.text);
                Assert.Equal(3, again.m_OilManager.m_Oil);
                Assert.Equal(best, again.m_ScoreManager.m_BestScore);
                Assert.Equal(2, again.m_ExtraLifeManager.m_GoldenFeatherCount);
                Assert.Equal("2", again.m_ExtraLifeManager.m_GoldenFeatherText.text);
                Assert.Equal(1, again.m_AchievementManager.m_NumOfMatches);
                Assert.Equal(1, again.m_AudioMixerManager.m_SFXVolumeLevel);
                Assert.True(again.m_SettingManager.m_SFXDots[0].activeSelf);
                Assert.False(again.m_SettingManager.m_SFXDots[1].activeSelf);
                float sfx, bgm;
                Assert.True(again.m_AudioMixerManager.m_MainMixer.GetFloat("SFXVolume", out sfx));
                Assert.True(again.m_AudioMixerManager.m_MainMixer.GetFloat("BGMVolume", out bgm));
                Assert.Equal(-10f, sfx);
                Assert.Equal(0f, bgm);
                // Buying Bird 0 reloads as workshop level 1 and dragonfly power level 1, with the
                // next upgrade button shown.
                Assert.Equal(Merch.STATUS_LEVEL_1, again.m_MerchManager.m_MerchWorkshopBird.m_Status);
                Assert.Equal(1, again.m_PowerManager.m_DragonflyPowerLevel);
                Assert.True(second.ButtonNamed("Buy Bird 1").gameObject.activeSelf);
                Assert.Equal(Merch.STATUS_OWNED_EQUIPPED, again.m_MerchManager.m_MerchClosetMustache.m_Status);
                Assert.Equal(1, again.m_PlayerController.m_CostumeID);
            }
        }
    }

    [Fact]
    public void EveryGameDataFieldIsSavedAndLoaded()
    {
        using (TestScene first = new TestScene())
        {
            DataManager data = first.Game.m_DataManager;
            // Every public GameData field must have a public field of the same name on DataManager
            // that accepts an int, or the reflection calls fail. The distinct values 1000 + i make
            // any field saved or loaded into the wrong slot show up as a mismatch.
            FieldInfo[] fields = typeof(GameData).GetFields();
            for (int i = 0; i < fields.Length; i++)
            {
                typeof(DataManager).GetField(fields[i].Name).SetValue(data, 1000 + i);
            }
            data.SaveGameData();

            using (TestScene second = new TestScene(first.m_SaveFolder))
            {
                DataManager loaded = second.Game.m_DataManager;
                for (int i = 0; i < fields.Length; i++)
                {
                    Assert.Equal(1000 + i, typeof(DataManager).GetField(fields[i].Name).GetValue(loaded));
                }
                // Loading also passes m_TotalRed on to AchievementManager. The expected value is
                // the one written at m_TotalRed's index in the field array.
                Assert.Equal(1000 + System.Array.FindIndex(fields, f => f.Name == "m_TotalRed"), second.Game.m_AchievementManager.m_TotalRed);
            }
        }
    }
}
