/*
 * Checks level generation against the live object list in EngineHost.Objects. During a run it
 * checks that zones are made ahead of the ball and cleared behind it. It also checks which robot
 * kinds RZManager draws and where it places them, that walking and turning pieces stay inside
 * their boxes frame by frame, and which environment art each depth picks. Each test builds its own
 * TestScene and reads components directly off the spawned objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Collects component T from every live object that has one, in the order EngineHost.Objects
    /// holds them. The robot-kind test takes the last entry as the robot just generated.
    /// </summary>
    private static List<T> All<T>()
    {
        return EngineHost.Objects.FindAll(go => go.GetComponent<T>() != null).ConvertAll(go => go.GetComponent<T>());
    }

    [Fact]
    public void ZonesAreMadeAheadAndPassedOnesDestroyed()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            scene.StartRun();
            Assert.NotNull(scene.Find("Tutorial Zone(Clone)"));
            Assert.Equal("Robo One(Clone)", All<RoboController>()[0].name);

            // A long dash carries the ball far down with its hit collider off.
            gm.m_StartDashManager.m_DashTime = 10f;
            gm.m_StartDashManager.ActivateStartDash();
            scene.Run("wait 6");
            // After six seconds of dash the ball is past depth 80. Every environment and
            // background piece must lie between 30 behind and 25 ahead of it. Power zones may
            // reach 45 ahead. Robots may reach no deeper than 25 ahead, with depth read as the
            // negated y.
            float location = gm.m_PlayerController.GetLocation();
            Assert.True(location > 80f);

            Assert.NotEmpty(All<EZController>());
            Assert.All(All<EZController>(), z => Assert.InRange(z.m_Location, location - 30f, location + 25f));
            Assert.All(All<BackgroundController>(), b => Assert.InRange(b.m_Location, location - 30f, location + 25f));
            Assert.All(All<PZController>(), p => Assert.InRange(p.m_Location, location - 30f, location + 45f));
            Assert.All(All<RoboController>(), r => Assert.True(-r.transform.position.y <= location + 25f));
            Assert.True(All<RoboController>().Count > 5);
            // Exactly one tutorial zone exists, so generating zones ahead does not make another.
            Assert.Single(EngineHost.Objects.FindAll(go => go.name == "Tutorial Zone(Clone)"));
        }
    }

    [Fact]
    public void TheNthRoboZoneDrawsFromTheFirstNKinds()
    {
        using (TestScene scene = new TestScene())
        {
            RZManager rz = scene.Game.m_RZManager;
            // Kinds are matched by clone name, so kind k is the prefab at index k of
            // m_RoboPrefabs.
            List<string> kinds = new List<string>(Array.ConvertAll(rz.m_RoboPrefabs, p => p.name + "(Clone)"));
            HashSet<int> seen = new HashSet<int>();
            // Each round calls Init to restart the draw, so the early zones are again limited to
            // the first kinds. Over the 24 draws exactly four distinct kinds must appear.
            for (int round = 0; round < 2; round++)
            {
                rz.Init();
                for (int n = 1; n <= 12; n++)
                {
                    // Zone n is generated at depth 100n. Its robot must be one of kinds 0 to n-1,
                    // lie at y = -100n, have x within ±3 and have an arm scale of 0.8 to 1.2. For
                    // example, zone 3 draws from kinds 0 to 2 and sits at y -300. The level length
                    // must stay between 6 and 10.
                    rz.GenerateRoboZone(100f * n);
                    RoboController robo = All<RoboController>().FindLast(r => true);
                    int kind = kinds.IndexOf(robo.name);
                    Assert.InRange(kind, 0, n - 1);
                    seen.Add(kind);
                    Assert.Equal(-100f * n, robo.transform.position.y, 3);
                    Assert.InRange(robo.transform.position.x, -3f, 3f);
                    Assert.InRange(robo.m_Arm.localScale.x, 0.8f, 1.2f);
                    Assert.InRange(rz.GetLevelLength(), 6f, 10f);
                }
            }
            Assert.Equal(4, seen.Count);
        }
    }

    [Fact]
    public void WalkingAndTurningPiecesStayInTheirWalkBox()
    {
        using (TestScene scene = new TestScene())
        {
            // An environment zone at depth 50 supplies the tree. Its walk box is then set by hand
            // to local x 3 to 5 and y -18 to -16.
            GameObject zone = UnityEngine.Object.Instantiate(scene.Game.m_LevelManager.m_EZPrefab, scene.Game.m_LevelManager.m_RoboZoneContainer);
            zone.GetComponent<EZController>().Init(50f);
            TreeController tree = All<TreeController>()[0];
            tree.m_Walk = true;
            tree.m_WalkLeftBorder = 3f;
            tree.m_WalkRightBorder = 5f;
            tree.m_WalkUpBorder = -16f;
            tree.m_WalkDownBorder = -18f;
            tree.m_WalkSpeed = 2f;
            tree.m_WalkDir = Vector3.right;
            tree.m_Rotate = true;
            tree.m_RotSpeed = 90f;
            // A kind-2 robot at depth 50 turns at 90 degrees per second. It must keep local x
            // within ±3 and y fixed at -50.
            RoboController robo = scene.PlaceRobo(2, 0f, -50f);
            robo.Init(0f, -50f, 1f);
            robo.m_Rotate = true;
            robo.m_RotSpeed = 90f;
            // Every one of the 240 frames is checked, so a single frame outside a box fails the
            // test.
            for (int i = 0; i < 240; i++)
            {
                scene.Frames(1);
                Assert.InRange(tree.transform.localPosition.x, 3f, 5f);
                Assert.InRange(tree.transform.localPosition.y, -18f, -16f);
                Assert.InRange(robo.transform.localPosition.x, -3f, 3f);
                Assert.Equal(-50f, robo.transform.localPosition.y, 3);
            }
        }
    }

    /// <summary>
    /// The cases show how depth picks the art. Depth 100 gives environment 0 and 101 gives 1. Depth
    /// 400 gives 3 and 401 gives 4. So each tested bound belongs to the shallower band.
    /// </summary>
    [Theory]
    [InlineData(100f, "Environment 0(Clone)")]
    [InlineData(101f, "Environment 1(Clone)")]
    [InlineData(300f, "Environment 2(Clone)")]
    [InlineData(400f, "Environment 3(Clone)")]
    [InlineData(401f, "Environment 4(Clone)")]
    public void EnvironmentZonesFollowTheDepthBand(float location, string expected)
    {
        using (TestScene scene = new TestScene())
        {
            GameObject zone = UnityEngine.Object.Instantiate(scene.Game.m_LevelManager.m_EZPrefab, scene.Game.m_LevelManager.m_RoboZoneContainer);
            zone.GetComponent<EZController>().Init(location);
            // The zone sits at y equal to the negated location. The chosen environment must be a
            // direct child of that zone.
            Assert.Equal(-location, zone.transform.position.y);
            Assert.NotNull(EngineHost.Objects.Find(go => go.name == expected && go.transform.parent == zone.transform));
        }
    }
}
