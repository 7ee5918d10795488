/*
 * Calls the public methods used by items and menus directly and checks the values they change. It
 * covers player buffs, coin, oil and HP bonuses, achievement counters, golden feathers and wings,
 * shop and play modes, and the desolate effect. Most tests end with ClearItemEffect to show the
 * values return to their defaults.
 */
using UnityEngine;
using Xunit;

public class PublicCallTests
{
    [Fact]
    public void ItemEffectsChangeThePlayerAndClearBack()
    {
        using (TestScene scene = new TestScene())
        {
            PlayerController player = scene.Game.m_PlayerController;
            // Speed buffs add up (0.5 + 0.25 = 0.75) and are floored at 0. Adding -2 therefore
            // gives 0, not -1.25.
            player.SpeedBuffAdd(0.5f);
            player.SpeedBuffAdd(0.25f);
            Assert.Equal(0.75f, player.m_SpeedBuff);
            player.SpeedBuffAdd(-2f);
            Assert.Equal(0f, player.m_SpeedBuff);
            player.SpeedBuffAdd(0.5f);
            // Range multipliers compound from 1: 1 × 2 × 1.5 = 3. A size multiplier of 2 doubles
            // the ball's scale.
            player.PickUpRangeMultiply(2f);
            player.PickUpRangeMultiply(1.5f);
            Assert.Equal(3f, player.m_PickUpCollider.radius);
            player.SizeMultiply(2f);
            Assert.Equal(2f, scene.Ball.localScale.x);

            player.ClearItemEffect();
            Assert.Equal(0f, player.m_SpeedBuff);
            Assert.Equal(1f, player.m_PickUpCollider.radius);
            Assert.Equal(1f, scene.Ball.localScale.x);
        }
    }

    [Fact]
    public void ItemEffectsChangeTheCoinOilAndHPManagersAndClearBack()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            CoinManager coin = gm.m_CoinManager;
            OilManager oil = gm.m_OilManager;
            HPManager hp = gm.m_HPManager;
            coin.TriggerCombo();
            coin.GoldNPBaseAdd(2);
            Assert.Equal(3, coin.m_NextPoints);
            // NPMaxAdd raises the coin maximum from 5 to 7. Crit keeps the higher chance, so 30
            // followed by 10 stays at 30.
            coin.NPMaxAdd(2);
            Assert.Equal(7, coin.m_NPMax);
            coin.ActivateCrit(30);
            coin.ActivateCrit(10);
            Assert.Equal(30, coin.m_CritChance);
            oil.GoldNPBaseAdd(1);
            oil.NPMaxAdd(1);
            oil.ActivateCrit(20);
            // Oil has no combo triggered here, so base +1 alone gives 2, and max +1 gives 6.
            Assert.Equal(2, oil.m_NextPoints);
            Assert.Equal(6, oil.m_NPMax);

            // The red base +5 raises HP points from 10 to 15. Max ×2 makes 200 and fills HP to
            // 200. Then ×0.25 gives 50, +30 gives 80, and +500 is capped at 200.
            hp.RedNPBaseAdd(5);
            Assert.Equal(15f, hp.m_NextPoints);
            hp.MaxHPMultiply(2f);
            Assert.Equal(200f, hp.m_MaxHP);
            Assert.Equal(200f, hp.m_HP);
            hp.HPMultiply(0.25f);
            hp.AddHP(30f);
            Assert.Equal(80f, hp.m_HP);
            hp.AddHP(500f);
            Assert.Equal(200f, hp.m_HP);
            // Total red counts the full 30 + 500 added, not just the part that fit under the cap.
            Assert.Equal(530, gm.m_AchievementManager.m_TotalRed);

            // After clearing, payouts are back to 1 and 10, the maxima to 5, both crits off, and
            // max HP and HP to 100.
            coin.ClearItemEffect();
            oil.ClearItemEffect();
            hp.ClearItemEffect();
            Assert.Equal(1, coin.m_NextPoints);
            Assert.Equal(5, coin.m_NPMax);
            Assert.False(coin.m_Crit);
            Assert.Equal(1, oil.m_NextPoints);
            Assert.Equal(5, oil.m_NPMax);
            Assert.False(oil.m_Crit);
            Assert.Equal(10f, hp.m_NextPoints);
            Assert.Equal(100f, hp.m_MaxHP);
            Assert.Equal(100f, hp.m_HP);
        }
    }

    [Fact]
    public void AchievementsAddUpIntoTheDataManager()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            AchievementManager a = gm.m_AchievementManager;
            a.TotalScoreAdd(12);
            a.TotalScoreAdd(8);
            a.TotalRedAdd(5);
            a.NumOfMatchesAdd();
            a.NumOfTreeHitsAdd();
            a.NumOfTreeHitsAdd();
            a.MoneySpentAdd(3);
            a.NumOfHPDeathAdd();
            DataManager data = gm.m_DataManager;
            // Each achievement call adds straight into DataManager: 12 + 8 makes 20 score, and
            // each counter call adds one.
            Assert.Equal(20, data.m_TotalScore);
            Assert.Equal(5, data.m_TotalRed);
            Assert.Equal(1, data.m_NumOfMatches);
            Assert.Equal(2, data.m_NumOfTreeHits);
            Assert.Equal(3, data.m_MoneySpent);
            Assert.Equal(1, data.m_NumOfHPDeath);
        }
    }

    [Fact]
    public void GoldenWingsGoBeforeAFeatherAndOneFeatherARun()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            ExtraLifeManager extra = gm.m_ExtraLifeManager;
            extra.AddGoldenFeather(2);
            Assert.Equal("2", extra.m_GoldenFeatherText.text);
            extra.ActivateGoldenWings();
            // While wings are active, the check succeeds without spending a feather, so 2 remain.
            // The next check spends one feather and updates the save and the text. A third check
            // in the same run fails.
            Assert.True(extra.CheckExtraLife());
            Assert.Equal(2, extra.m_GoldenFeatherCount);
            Assert.True(extra.CheckExtraLife());
            Assert.Equal(1, extra.m_GoldenFeatherCount);
            Assert.Equal(1, gm.m_DataManager.m_GoldenFeatherCount);
            Assert.Equal("1", extra.m_GoldenFeatherText.text);
            Assert.False(extra.CheckExtraLife());

            extra.ActivateGoldenWings();
            // ClearItemEffect removes the wings, and the spent feather still blocks this run. Init
            // starts a new run that allows one more feather, taking 1 to 0. After the next Init no
            // feathers are left.
            extra.ClearItemEffect();
            Assert.False(extra.CheckExtraLife());
            extra.Init();
            Assert.True(extra.CheckExtraLife());
            Assert.Equal(0, extra.m_GoldenFeatherCount);
            extra.Init();
            Assert.False(extra.CheckExtraLife());
        }
    }

    [Fact]
    public void ShopModeHidesTheBallAndLevelAndPlayModeShowsThem()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            // Shop mode hides the ball and takes the zone container out of the active hierarchy.
            // Play mode shows both again.
            gm.m_PlayerController.ShopMode();
            gm.m_LevelManager.ShopMode();
            Assert.False(scene.Ball.gameObject.activeSelf);
            Assert.False(gm.m_LevelManager.m_RoboZoneContainer.gameObject.activeInHierarchy);
            gm.m_PlayerController.PlayMode();
            gm.m_LevelManager.PlayMode();
            Assert.True(scene.Ball.gameObject.activeSelf);
            Assert.True(gm.m_LevelManager.m_RoboZoneContainer.gameObject.activeInHierarchy);
        }
    }

    [Fact]
    public void DesolateFadesTheCameraAndTheBall()
    {
        using (TestScene scene = new TestScene())
        {
            // Desolate writes its value to the material's _Saturation float. PlayerBallDesolate
            // sets the alpha of the orange ball sprite.
            scene.m_Host.m_Scene.m_CameraPostEffect.Desolate(0.3f);
            Assert.Equal(0.3f, scene.m_Host.m_Scene.m_CameraPostEffect.m_CameraPostEffectMaterial.GetFloat("_Saturation"));
            scene.Game.m_PlayerController.PlayerBallDesolate(0.4f);
            Assert.Equal(0.4f, scene.Game.m_PlayerController.m_BallSpriteOrange.color.a);
        }
    }
}
