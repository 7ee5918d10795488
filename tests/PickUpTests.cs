/*
 * Checks how coins, oil and HP points are earned. It covers a robot's points zone paying coins
 * that fly to the ball, crits, oil counted at once, combo growth and lapse, coin kind by score,
 * and the Opportunist bonus. Each test reads CoinManager, OilManager, HPManager, DataManager and
 * SFX state from scene.Game, stepping frames or scripted waits between checks.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class PickUpTests
{
    [Fact]
    public void APointsZonePaysCoinsThatFlyToTheBall()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            Transform coinText = gm.m_CoinManager.m_CoinText.transform;
            scene.StartRun();
            RoboController robo = scene.PlaceRobo(0, 2.2f, 0f);
            // The points text is captured now because it has faded out by the end of the test.
            TextMeshPro pointsText = robo.GetComponent<RoboOnePower>().m_PointsZoneCollider.GetComponent<RoboPointsController>().m_PointsText;
            // Two frames after placement the zone has paid +1 and the combo has raised the next
            // payout to 2. The coin count is still 0 because the coin is still flying.
            scene.Frames(2);
            Assert.Equal(2, gm.m_CoinManager.m_NextPoints);
            Assert.Equal(0, gm.m_CoinManager.m_Coin);
            Assert.Equal("+1", pointsText.text);
            Assert.Equal(1f, pointsText.color.a);

            // Steps up to 30 frames until the first coin lands, so that the scale check below
            // falls on the frames right after arrival.
            for (int i = 0; i < 30 && gm.m_CoinManager.m_Coin == 0; i++)
            {
                scene.Frames(1);
            }
            // The coin text pulses as the coin lands.
            scene.Frames(2);
            Assert.True(coinText.localScale.x > 1f);

            // Half a second later the single coin shows in the wallet, the run tally, DataManager
            // and the text. The coin object is gone and the points text has faded to zero alpha.
            scene.Run("wait 0.5");
            Assert.Equal(1, gm.m_CoinManager.m_Coin);
            Assert.Equal(1, gm.m_CoinManager.m_CoinCollected);
            Assert.Equal(1, gm.m_DataManager.m_Coin);
            Assert.Equal("1", gm.m_CoinManager.m_CoinText.text);
            Assert.True(gm.m_SFXManager.m_SFXCoinCollect.isPlaying);
            Assert.Null(scene.Find("Coin Copper(Clone)"));
            Assert.True(pointsText.color.a <= 0f);
        }
    }

    [Fact]
    public void ACritDoublesThePoints()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            // With a crit chance of 100, the robot's one-point payout arrives as 2 coins.
            gm.m_CoinManager.ActivateCrit(100);
            scene.StartRun();
            scene.PlaceRobo(0, 2.2f, 0f);
            scene.Run("wait 0.5");
            Assert.Equal(2, gm.m_CoinManager.m_Coin);
        }
    }

    [Fact]
    public void OilIsAddedAtOnceAndItsPickupsFlyToTheBall()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            scene.StartRun();
            RoboController robo = scene.PlaceRobo(3, 2.2f, 0f);
            TextMeshPro pointsText = robo.GetComponent<RoboThreePower>().m_PointsZoneCollider.GetComponent<RoboOilPointsController>().m_PointsText;
            // Oil is counted in the manager, DataManager and the text in the same frame the zone
            // pays. The Oil objects that appear a few frames later are gone within a second, and
            // the coin count stays 0.
            scene.Frames(2);
            Assert.Equal("+1", pointsText.text);
            Assert.Equal(1, gm.m_OilManager.m_Oil);
            Assert.Equal(1, gm.m_DataManager.m_Oil);
            Assert.Equal("1", gm.m_OilManager.m_OilText.text);
            Assert.Equal(2, gm.m_OilManager.m_NextPoints);
            scene.Frames(3);
            Assert.NotNull(scene.Find("Oil(Clone)"));

            scene.Run("wait 1");
            Assert.Null(scene.Find("Oil(Clone)"));
            Assert.True(pointsText.color.a <= 0f);
            Assert.True(gm.m_SFXManager.m_SFXCoinCollect.isPlaying);
            Assert.Equal(0, gm.m_CoinManager.m_Coin);
        }
    }

    [Fact]
    public void CombosRiseToTheirMaxAndLapseAfterTheirTime()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            CoinManager coin = gm.m_CoinManager;
            OilManager oil = gm.m_OilManager;
            HPManager hp = gm.m_HPManager;
            // Five triggers bring coin and oil to their maximum of 5 and raise HP points from 10
            // to 35, 5 per trigger.
            for (int i = 0; i < 5; i++)
            {
                coin.TriggerCombo();
                oil.TriggerCombo();
                hp.TriggerCombo();
            }
            Assert.Equal(5, coin.m_NextPoints);
            Assert.Equal(5, oil.m_NextPoints);
            Assert.Equal(35f, hp.m_NextPoints);

            // The timers run only while the game is on.
            scene.Run("event SplashScreenToMainPage\nwait 3");
            // Three seconds on the main page leave the coin combo at 5, because the timers are
            // paused there.
            Assert.Equal(5, coin.m_NextPoints);

            // With a 0.5 s combo time, these triggers lapse between 0.4 and 0.6 s of play,
            // resetting coin and oil to 1 and HP to 10. Before that, the extra trigger keeps coin
            // and oil at their maximum of 5 while HP rises to 40.
            coin.m_ComboTime = oil.m_ComboTime = hp.m_ComboTime = 0.5f;
            coin.TriggerCombo();
            oil.TriggerCombo();
            hp.TriggerCombo();
            scene.Run("tap Start\nevent CallGameStart\nwait 0.4");
            Assert.Equal(5, coin.m_NextPoints);
            Assert.Equal(5, oil.m_NextPoints);
            Assert.Equal(40f, hp.m_NextPoints);
            scene.Run("wait 0.2");
            Assert.Equal(1, coin.m_NextPoints);
            Assert.Equal(1, oil.m_NextPoints);
            Assert.Equal(10f, hp.m_NextPoints);
        }
    }

    [Fact]
    public void TheCoinKindFollowsTheScore()
    {
        using (TestScene scene = new TestScene())
        {
            CoinManager coin = scene.Game.m_CoinManager;
            ScoreManager score = scene.Game.m_ScoreManager;
            // Score decides the coin kind: 300 or less gives copper, 301 to 700 gives silver and
            // above 700 gives gold. Each bound stays in the lower band.
            score.m_Score = 300;
            Assert.Same(coin.m_CoinCopperPrefab, coin.GetCoinPrefab());
            score.m_Score = 301;
            Assert.Same(coin.m_CoinSilverPrefab, coin.GetCoinPrefab());
            score.m_Score = 700;
            Assert.Same(coin.m_CoinSilverPrefab, coin.GetCoinPrefab());
            score.m_Score = 701;
            Assert.Same(coin.m_CoinGoldPrefab, coin.GetCoinPrefab());
        }
    }

    [Fact]
    public void OpportunistAddsPointsAtOrBelowItsHPRatio()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            // At HP 31 out of 100 the ratio is 0.31, above 0.3, so GetNP stays at 1. At HP 30 coin
            // gives 1 + 3 = 4 and oil gives 1 + 2 = 3. m_NextPoints itself is left at 1.
            gm.m_CoinManager.ActivateOpportunist(3, 0.3f);
            gm.m_OilManager.ActivateOpportunist(2, 0.3f);
            gm.m_HPManager.m_HP = 31f;
            Assert.Equal(1, gm.m_CoinManager.GetNP());
            Assert.Equal(1, gm.m_OilManager.GetNP());
            gm.m_HPManager.m_HP = 30f;
            Assert.Equal(4, gm.m_CoinManager.GetNP());
            Assert.Equal(3, gm.m_OilManager.GetNP());
            Assert.Equal(1, gm.m_CoinManager.m_NextPoints);
        }
    }
}
