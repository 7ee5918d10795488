/*
 * Checks the three powers. A pickup placed on the ball is eaten, and PowerManager switches mode.
 * The mode changes the player's move mode, animators and colliders and opens matching zones on
 * robots until the timer restores normal play. The file also checks power length from base time
 * and level, and that zones share the single pickup slot held in the static
 * PZController.m_PowerPickup.
 */
using UnityEngine;
using Xunit;

public class PowerTests
{
    /// <summary>
    /// A pickup of the power zone's kind, put on the ball; the hit collider eats it next frame.
    /// </summary>
    private static GameObject EatPower(TestScene scene, string powerType)
    {
        PZController zone = scene.Game.m_LevelManager.m_PZPrefab.GetComponent<PZController>();
        // Any name other than Siren or Vacuum picks the Dragonfly pickup.
        GameObject prefab = powerType == "Siren" ? zone.m_PowerSiren : powerType == "Vacuum" ? zone.m_PowerVacuum : zone.m_PowerDragonfly;
        GameObject pickup = scene.Place(prefab, 0f, 0f);
        scene.Frames(2);
        return pickup;
    }

    [Fact]
    public void SirenEmptiesRobotsUntilItsTimeIsUp()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            PowerManager power = gm.m_PowerManager;
            power.m_SirenTimeBase = 0.5f;
            power.m_SirenPowerLevel = 1;
            scene.StartRun();
            // This robot is emptied when the siren starts and returns to Idle when it ends.
            RoboController robo = scene.PlaceRobo(0, 3f, -12f);
            GameObject pickup = EatPower(scene, "Siren");
            Assert.Equal(PowerManager.POWER_SIREN, power.m_PowerMode);
            Assert.Equal("Monster", gm.m_PlayerController.m_MoveMode);
            Assert.Equal("Move Left Monster", gm.m_PlayerController.m_BoxAnimator.currentState);
            Assert.Equal(8f, gm.m_PlayerController.m_ShadowCollider.radius);
            Assert.Equal("Empty", robo.m_Animator.currentState);
            Assert.Equal("Poof", gm.m_PlayerController.m_MiscAnimator.currentState);

            // Base 0.5 plus level 1 gives 1.5 s, so the siren is still on after 1.3 s and off by
            // 1.6 s.
            scene.Run("wait 1.3");
            Assert.Equal(PowerManager.POWER_SIREN, power.m_PowerMode);
            scene.Run("wait 0.3");
            Assert.Equal(PowerManager.POWER_NONE, power.m_PowerMode);
            Assert.Equal("Normal", gm.m_PlayerController.m_MoveMode);
            Assert.Equal(0.2f, gm.m_PlayerController.m_ShadowCollider.radius);
            Assert.Equal("Idle", robo.m_Animator.currentState);
            // The eaten pickup object has been destroyed by then.
            Assert.True(pickup == null);
        }
    }

    [Fact]
    public void VacuumOpensTheRobotsVacuumZonesForDoubleCoins()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            PowerManager power = gm.m_PowerManager;
            power.m_VacuumTimeBase = 1f;
            scene.StartRun();
            RoboOnePower one = scene.PlaceRobo(0, 4f, 0f).GetComponent<RoboOnePower>();
            RoboThreePower three = scene.PlaceRobo(3, 3f, -15f).GetComponent<RoboThreePower>();
            EatPower(scene, "Vacuum");
            Assert.Equal(PowerManager.POWER_VACUUM, power.m_PowerMode);
            Assert.Equal("Vacuum", gm.m_PlayerController.m_MoveMode);
            Assert.True(gm.m_PlayerController.m_Vacuum.activeSelf);
            // Robot one's vacuum zone has paid already and turned itself off.
            Assert.False(one.m_PointsZoneCollider.enabled);
            // Robot three's vacuum zone is open and its points zone is closed while the vacuum
            // lasts.
            Assert.True(three.m_VacuumZoneCollider.enabled);
            Assert.False(three.m_PointsZoneCollider.enabled);

            scene.Run("wait 0.6");
            // Within 0.6 s the vacuum payouts bring the wallet to 2 coins.
            Assert.Equal(2, gm.m_CoinManager.m_Coin);

            // With a 1 s base, the power is over by 1.1 s. Robot three's vacuum zone closes and
            // both robots' points zones open again.
            scene.Run("wait 0.5");
            Assert.Equal(PowerManager.POWER_NONE, power.m_PowerMode);
            Assert.False(gm.m_PlayerController.m_Vacuum.activeSelf);
            Assert.False(three.m_VacuumZoneCollider.enabled);
            Assert.True(one.m_PointsZoneCollider.enabled);
            Assert.True(three.m_PointsZoneCollider.enabled);
        }
    }

    [Fact]
    public void DragonflyFallsFasterWithTheHitColliderOffThenGivesItBack()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            PlayerController player = gm.m_PlayerController;
            PowerManager power = gm.m_PowerManager;
            power.m_DragonflyTimeBase = 1f;
            scene.StartRun();
            RoboThreePower three = scene.PlaceRobo(3, 3f, -20f).GetComponent<RoboThreePower>();
            // The fall over 0.5 s of normal play is the baseline for the dragonfly's speed.
            float y = player.m_Rig.position.y;
            scene.Run("wait 0.5");
            float normalFall = y - player.m_Rig.position.y;

            EatPower(scene, "Dragonfly");
            Assert.Equal(PowerManager.POWER_DRAGONFLY, power.m_PowerMode);
            Assert.Equal("Bird", player.m_MoveMode);
            Assert.False(player.m_HitCollider.GetComponent<CircleCollider2D>().enabled);
            Assert.Equal(0.7f, player.m_BoxAnimator.transform.localScale.x);
            Assert.True(three.m_DragonflyZoneCollider.enabled);
            // During the dragonfly the ball's x must not change. Its fall over the same 0.5 s must
            // exceed 1.8 times the baseline.
            float x = scene.Ball.position.x;
            y = player.m_Rig.position.y;
            scene.Run("wait 0.5");
            Assert.Equal(x, scene.Ball.position.x);
            Assert.True(y - player.m_Rig.position.y > 1.8f * normalFall);

            // Once the power ends, the CircleCollider2D is enabled again, but the hit collider's
            // GameObject is still inactive at this point.
            scene.Run("wait 0.6");
            Assert.Equal(PowerManager.POWER_NONE, power.m_PowerMode);
            Assert.True(player.m_HitCollider.GetComponent<CircleCollider2D>().enabled);
            Assert.Equal(1f, player.m_BoxAnimator.transform.localScale.x);
            Assert.False(three.m_DragonflyZoneCollider.enabled);
            Assert.False(player.m_HitCollider.activeSelf);
        }
    }

    [Fact]
    public void APowerLastsItsBaseTimePlusItsLevel()
    {
        using (TestScene scene = new TestScene())
        {
            PowerManager power = scene.Game.m_PowerManager;
            // Levels 2, 3 and 1 give 7, 8 and 5 seconds, so the default bases are 5, 5 and 4. An
            // unknown name returns -1.
            power.m_SirenPowerLevel = 2;
            power.m_VacuumPowerLevel = 3;
            power.m_DragonflyPowerLevel = 1;
            Assert.Equal(7f, power.StartPower("Siren"));
            Assert.Equal(8f, power.StartPower("Vacuum"));
            Assert.Equal(5f, power.StartPower("Dragonfly"));
            Assert.Equal(-1f, power.StartPower("Nothing"));
        }
    }

    [Fact]
    public void PowerZonesHoldOnePickupAtATime()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            scene.StartRun();
            // The first zone takes the single static pickup slot, so a second zone gets no pickup
            // while the slot is held.
            PZController first = NewZone(scene, 50f);
            Assert.NotNull(PZController.m_PowerPickup);
            Assert.False(HasPickup(NewZone(scene, 60f)));

            // Destroying the pickup frees the slot one frame later. Even then no pickup is made
            // while a power is running. One appears again once the mode is back to POWER_NONE.
            UnityEngine.Object.Destroy(PZController.m_PowerPickup);
            scene.Frames(1);
            gm.m_PowerManager.m_PowerMode = PowerManager.POWER_SIREN;
            Assert.False(HasPickup(NewZone(scene, 70f)));
            gm.m_PowerManager.m_PowerMode = PowerManager.POWER_NONE;
            Assert.True(HasPickup(NewZone(scene, 80f)));
        }
    }

    /// <summary>
    /// Spawns a power zone from the level's prefab under the zone container and initialises it at
    /// the given depth.
    /// </summary>
    private static PZController NewZone(TestScene scene, float location)
    {
        GameObject zone = UnityEngine.Object.Instantiate(scene.Game.m_LevelManager.m_PZPrefab, scene.Game.m_LevelManager.m_RoboZoneContainer);
        zone.GetComponent<PZController>().Init(location);
        return zone.GetComponent<PZController>();
    }

    /// <summary>
    /// A zone counts as having a pickup if any live object with a PowerController is its direct
    /// child.
    /// </summary>
    private static bool HasPickup(PZController zone)
    {
        return EngineHost.Objects.Exists(go => go.transform.parent == zone.transform && go.GetComponent<PowerController>() != null);
    }
}
