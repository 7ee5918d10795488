/*
 * Drives one run through the game-over flow on a TestScene, using scripted waits, events and taps.
 * A robot placed beside the ball ends the run within a three-second wait. Scripted steps then move
 * GameManager from GAME_OVER_ANIMATION through GAME_OVER_PAGE and GAME_OVER_READY to
 * GAME_START_ANIMATION. At each step the test checks the managers reached through scene.Game:
 * saved totals, page texts, the reset run values and the player rig's position.
 */
using UnityEngine;
using Xunit;

public class GameOverTests
{
    [Fact]
    public void TheGameOverPageSavesTheRunAndReadiesTheNext()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            NavigationManager nav = gm.m_NavigationManager;
            scene.StartRun();
            scene.PlaceRobo(0, 2.2f, 0f);
            scene.Run("wait 3");
            int score = gm.m_ScoreManager.m_Score;
            Assert.True(score > 0);
            Assert.Equal(GameManager.GAME_OVER_ANIMATION, gm.m_GameState);
            // The zone container is kept here so that the later null check can show it was
            // destroyed after the page opened.
            Transform oldContainer = gm.m_LevelManager.m_RoboZoneContainer;

            // In this one step, game over records the match and the score in the achievement
            // totals and the save. It also fills the page's score, best and coin texts, and resets
            // score to 0, HP to 100 and coins to 0 for the next run.
            scene.Run("event CallGameOver");
            Assert.Equal(GameManager.GAME_OVER_PAGE, gm.m_GameState);
            Assert.Equal(1, gm.m_AchievementManager.m_NumOfMatches);
            Assert.Equal(score, gm.m_AchievementManager.m_TotalScore);
            GameData saved = gm.m_SaveLoadManager.Load();
            Assert.Equal(1, saved.m_NumOfMatches);
            Assert.Equal(score, saved.m_TotalScore);
            Assert.Equal(score, saved.m_BestScore);
            Assert.Equal(score.ToString(), nav.m_ScoreText.text);
            Assert.Equal(score.ToString(), nav.m_HighScoreText.text);
            Assert.Equal("1", nav.m_CoinCollectedText.text);
            Assert.Equal(45f, gm.m_PlayerController.m_Rig.position.x);
            Assert.True(nav.m_NavigationBar.activeSelf);
            Assert.False(gm.m_AudioManager.GetComponent<AudioSource>().isPlaying);
            Assert.Equal(0, gm.m_ScoreManager.m_Score);
            Assert.Equal(100f, gm.m_HPManager.m_HP);
            Assert.Equal(0, gm.m_CoinManager.m_CoinCollected);
            Assert.True(gm.m_SceneManager.m_Scene.activeSelf);

            // The old container is gone after 0.4 s while the state is still GAME_OVER_PAGE.
            // GAME_OVER_READY follows by 0.6 s, so the switch lands between those two times.
            scene.Run("wait 0.4");
            Assert.True(oldContainer == null);
            Assert.Equal(GameManager.GAME_OVER_PAGE, gm.m_GameState);
            scene.Run("wait 0.2");
            Assert.Equal(GameManager.GAME_OVER_READY, gm.m_GameState);

            // Tapping Ready starts the opening animation of the next run, moves the rig from x 45
            // back to 0 and hides the navigation bar.
            scene.Run("tap Ready");
            Assert.Equal(GameManager.GAME_START_ANIMATION, gm.m_GameState);
            Assert.Equal("Start", gm.m_SceneManager.m_Scene.GetComponent<Animator>().currentState);
            Assert.Equal(0f, gm.m_PlayerController.m_Rig.position.x);
            Assert.False(nav.m_NavigationBar.activeSelf);
        }
    }
}
