/*
 * Drives a fresh scene through scripted commands and checks a run from start to finish: the
 * opening sequence, falling and turning, scoring, pausing and a cancelled button press. Each test
 * builds its own TestScene, which gets a new temporary save folder that is deleted on dispose, so
 * no saved state passes between tests. Commands are separated by newlines and run one at a time in
 * order. The start clip's events are raised by hand with "event", so the state can be checked
 * between each step of the opening.
 */
using UnityEngine;
using Xunit;

public class RunTests
{
    [Fact]
    public void StartThrowsTheBoxThenTheRunBegins()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            // The splash event must come first so the main page and its Start button exist.
            // PlaySFXThrow is raised by hand, so the checks below see the middle of the opening:
            // GAME_START_ANIMATION, the navigation bar hidden and the throw sound playing.
            scene.Run("event SplashScreenToMainPage\ntap Start\nevent PlaySFXThrow");
            Assert.Equal(GameManager.GAME_START_ANIMATION, gm.m_GameState);
            Assert.Equal("Start", gm.m_SceneManager.m_Scene.GetComponent<Animator>().currentState);
            Assert.False(gm.m_NavigationManager.m_NavigationBar.activeSelf);
            Assert.True(gm.m_SFXManager.m_SFXThrow.isPlaying);

            // CallGameStart ends the opening: the run begins, music plays, the box moves left, and
            // the pause button replaces the start scene.
            scene.Run("event CallGameStart");
            Assert.Equal(GameManager.GAME_ON, gm.m_GameState);
            Assert.True(gm.m_AudioManager.GetComponent<AudioSource>().isPlaying);
            Assert.Equal("Move Left Normal", gm.m_PlayerController.m_BoxAnimator.currentState);
            Assert.True(gm.m_PauseManager.m_PauseButton.activeSelf);
            Assert.False(gm.m_SceneManager.m_Scene.activeSelf);
        }
    }

    [Fact]
    public void TheRigFallsTheBallTurnsAndTheScoreFollows()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            scene.StartRun();
            // After one second the rig has fallen below -2.9 and the ball has moved left past
            // -1.9, the box's first direction.
            scene.Run("wait 1");
            float x = scene.Ball.position.x;
            Assert.True(gm.m_PlayerController.m_Rig.position.y < -2.9f);
            Assert.True(x < -1.9f);

            // One turn reverses the ball, which must then cover more than 1.9 units to the right
            // within a second. The score from those two seconds, at least 5, is a new best, copied
            // into DataManager, and the vertical speed multiplier has risen above 1.
            scene.Run("tap Turn\nwait 1");
            Assert.Equal("Move Right Normal", gm.m_PlayerController.m_BoxAnimator.currentState);
            Assert.True(scene.Ball.position.x > x + 1.9f);
            Assert.True(gm.m_ScoreManager.m_Score >= 5);
            Assert.Equal(gm.m_ScoreManager.m_Score, gm.m_ScoreManager.m_BestScore);
            Assert.Equal(gm.m_ScoreManager.m_BestScore, gm.m_DataManager.m_BestScore);
            Assert.True(gm.m_PlayerController.m_VertSpeedMultiplier > 1f);
        }
    }

    [Fact]
    public void TheBestScoreStaysWhenARunScoresLess()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            // A best of 50 set directly on ScoreManager reaches only ScoreManager, not
            // DataManager. A one-second run scores less, so both values stay where they were.
            gm.m_ScoreManager.UpdateBestScore(50);
            scene.StartRun();
            scene.Run("wait 1");
            Assert.Equal(50, gm.m_ScoreManager.m_BestScore);
            Assert.Equal(0, gm.m_DataManager.m_BestScore);
        }
    }

    [Fact]
    public void PauseStopsTheBallScoreAndHPUntilResumed()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            scene.StartRun();
            // Half a second of play comes first so the ball is already moving when the pause is
            // taken.
            scene.Run("wait 0.5\ntap Pause");
            Assert.Equal(GameManager.GAME_PAUSE, gm.m_GameState);
            Assert.True(gm.m_AudioManager.GetComponent<AudioSource>().isPaused);
            Assert.True(gm.m_PauseManager.m_ResumeButton.activeSelf);
            float x = scene.Ball.position.x;
            float hp = gm.m_HPManager.m_HP;
            int score = gm.m_ScoreManager.m_Score;

            // A full second of paused time must leave ball position, HP and score exactly
            // unchanged.
            scene.Run("wait 1");
            Assert.Equal(x, scene.Ball.position.x);
            Assert.Equal(hp, gm.m_HPManager.m_HP);
            Assert.Equal(score, gm.m_ScoreManager.m_Score);

            scene.Run("tap Resume");
            Assert.Equal(GameManager.GAME_ON, gm.m_GameState);
            Assert.True(gm.m_AudioManager.GetComponent<AudioSource>().isPlaying);
            // The P key toggles the same pause and resume as the buttons.
            scene.Run("key P");
            Assert.Equal(GameManager.GAME_PAUSE, gm.m_GameState);
            scene.Run("key P");
            Assert.Equal(GameManager.GAME_ON, gm.m_GameState);
        }
    }

    [Fact]
    public void AReleaseOutsideTheButtonCancelsIt()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            scene.StartRun();
            Button pause = scene.ButtonNamed("Pause");
            // The touch point is the pause anchor's world position plus 0.6 units, at 100 per unit
            // around 540, 960, with y taken relative to the rig. For example, an anchor at (1.4,
            // rig.y + 2.4) gives touch (740, 1260).
            float x = (pause.m_Anchor.position.x + 0.6f) * 100f + 540f;
            float y = (pause.m_Anchor.position.y - gm.m_PlayerController.m_Rig.position.y + 0.6f) * 100f + 960f;
            scene.Run("touch " + x + " " + y);
            Assert.Equal(Button.MODE_HOLD, pause.m_Mode);
            // Lifting at 540, 960 is away from that press, so the button goes back to idle without
            // pausing and its hold image is hidden.
            scene.Run("lift 540 960");
            Assert.Equal(GameManager.GAME_ON, gm.m_GameState);
            Assert.Equal(Button.MODE_IDLE, pause.m_Mode);
            Assert.False(((ButtonPause)pause).m_HoldImage.activeSelf);
        }
    }
}
