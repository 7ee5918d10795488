using UnityEngine;
using Xunit;

public class DeathTests
{
    /// <summary>
    /// A death means the game-over animation state, a hidden pause button, a hidden box and the
    /// given game-over sprite. A null image means no sprite is set.
    /// </summary>
    private static void AssertDead(TestScene scene, string gameOverImage)
    {
        GameManager gm = scene.Game;
        Assert.Equal(GameManager.GAME_OVER_ANIMATION, gm.m_GameState);
        Assert.False(gm.m_PauseManager.m_PauseButton.activeSelf);
        Assert.False(gm.m_PlayerController.m_BoxAnimator.gameObject.activeSelf);
        Sprite sprite = gm.m_NavigationManager.m_GameOverImage.sprite;
        Assert.Equal(gameOverImage, sprite == null ? null : sprite.name);
    }

    [Fact]
    public void TheSideBoundaryEndsTheRunAndHidesTheCostume()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            // Costume 1 is shown during the run and must be hidden once the boundary hit plays.
            gm.m_PlayerController.m_CostumeID = 1;
            scene.StartRun();
            Assert.True(gm.m_PlayerController.m_CostumeList[1].activeSelf);
            // Left alone for 3 s, the ball ends up past x = -4.5 and the side boundary kills it.
            scene.Run("wait 3");
            AssertDead(scene, "Boundary");
            Assert.True(scene.Ball.position.x < -4.5f);
            Assert.Equal("Hit", gm.m_PlayerController.m_BoxHitAnimator.currentState);
            Assert.True(gm.m_PlayerController.m_BoxHitAnimator.gameObject.activeSelf);
            Assert.False(gm.m_PlayerController.m_CostumeList[1].activeSelf);
        }
    }

    /// <summary>
    /// Kind 1 is left out here because its side hit shows a different image and animation.
    /// </summary>
    [Theory]
    [InlineData(0, "Robo One")]
    [InlineData(2, "Robo Two")]
    [InlineData(3, "Robo Three")]
    public void ARobotHitEndsTheRunWithItsImage(int kind, string image)
    {
        using (TestScene scene = new TestScene())
        {
            scene.StartRun();
            scene.PlaceRobo(kind, 0f, 0f);
            scene.Frames(2);
            AssertDead(scene, image);
            Assert.Equal("Hit", scene.Game.m_PlayerController.m_BoxHitAnimator.currentState);
        }
    }

    [Fact]
    public void TheSpecialRobotPlaysItsOwnHitOnTheSideHit()
    {
        using (TestScene scene = new TestScene())
        {
            scene.StartRun();
            // Robot 1 is put 0.6 to the side so the hit is a side hit. The robot plays its own
            // "Hit Left", and the player's box hit stays hidden.
            RoboController robo = scene.PlaceRobo(1, 0.6f, 0f);
            scene.Frames(2);
            AssertDead(scene, "Robo One Special");
            Assert.True(robo.m_HitAnimator.gameObject.activeSelf);
            Assert.Equal("Hit Left", robo.m_HitAnimator.currentState);
            Assert.False(scene.Game.m_PlayerController.m_BoxHitAnimator.gameObject.activeSelf);
        }
    }

    [Fact]
    public void RobotThreeKillsADragonflyThroughItsDragonflyZone()
    {
        using (TestScene scene = new TestScene())
        {
            scene.StartRun();
            scene.Game.m_PowerManager.StartDragonfly();
            // The dragonfly turns the ball's hit collider off, so this death can only come from
            // robot 3's dragonfly zone just below the ball.
            scene.PlaceRobo(3, 0f, -1f);
            scene.Frames(3);
            AssertDead(scene, "Robo Three Dragonfly");

            // The next run can be hit again.
            scene.Run("event CallGameOver\nwait 1\ntap Ready\nevent CallGameStart");
            // The dragonfly shrinks the box to 0.7. The next run must start back at full scale.
            Assert.Equal(Vector3.one, scene.Game.m_PlayerController.m_BoxAnimator.transform.localScale);
            scene.PlaceRobo(0, 0f, 0f);
            scene.Frames(2);
            AssertDead(scene, "Robo One");
        }
    }

    [Theory]
    [InlineData("Manhole", "Manhole")]
    [InlineData("Face", "Manhole")]
    [InlineData("Pipe", null)]
    public void AnObstacleEndsTheRun(string obstacle, string image)
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            scene.StartRun();
            // A fresh environment-zero zone is placed, and then the named obstacle inside it is
            // moved onto the ball.
            GameObject zone = scene.Place(gm.m_LevelManager.m_EZPrefab.GetComponent<EZController>().m_EnvironmentZeroPrefab, 0f, -20f);
            GameObject target = EngineHost.Objects.Find(go => go.name == obstacle && go.transform.parent == zone.transform);
            target.transform.position = scene.Ball.position;
            scene.Frames(2);
            AssertDead(scene, image);
            if (obstacle == "Manhole") Assert.Equal("Suck In", target.GetComponent<Animator>().currentState);
            if (obstacle == "Face") Assert.True(target.GetComponent<FaceController>().m_HitAnimator.gameObject.activeSelf);
            if (obstacle == "Pipe") Assert.Equal("Hit", gm.m_PlayerController.m_BoxHitAnimator.currentState);
        }
    }

    [Fact]
    public void EmptyHPEndsTheRunOnceAndCountsAnHPDeath()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            scene.StartRun();
            // The drain takes 0.1 HP to zero well within 0.5 s. HP stops at 0, and the HP death is
            // counted once in both managers.
            gm.m_HPManager.m_HP = 0.1f;
            scene.Run("wait 0.5");
            AssertDead(scene, null);
            Assert.Equal(0f, gm.m_HPManager.m_HP);
            Assert.Equal(1, gm.m_AchievementManager.m_NumOfHPDeath);
            Assert.Equal(1, gm.m_DataManager.m_NumOfHPDeath);
            Assert.Equal("Hit", gm.m_PlayerController.m_BoxHitAnimator.currentState);
        }
    }

    [Fact]
    public void HPDrainsAndToughPawSlowsItAtOrBelowItsRatio()
    {
        using (TestScene scene = new TestScene())
        {
            HPManager hp = scene.Game.m_HPManager;
            scene.StartRun();
            scene.Run("wait 0.5");
            // HP drains 5 per second, so 100 drops to 97.5 in 0.5 s. The bar is 75 wide at full
            // HP, so it is 97.5 / 100 * 75 ≈ 73.1.
            Assert.Equal(97.5f, hp.m_HP, 0.05f);
            Assert.Equal(97.5f / 100f * 75f, hp.m_HPBar.localScale.x, 0.05f);

            // Tough paw (0.5, 0.5) halves the drain only at or below 50% HP. At 60 HP the drain is
            // still 2.5 per 0.5 s, while at 50 HP it falls to 1.25, leaving 48.75.
            hp.ActivateToughPaw(0.5f, 0.5f);
            hp.m_HP = 60f;
            scene.Run("wait 0.5");
            Assert.Equal(57.5f, hp.m_HP, 0.05f);
            hp.m_HP = 50f;
            scene.Run("wait 0.5");
            Assert.Equal(48.75f, hp.m_HP, 0.05f);
        }
    }
}
