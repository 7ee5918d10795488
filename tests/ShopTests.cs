/*
 * Checks the shop: tab switching, the scrolling list, the purchase prompt, workshop upgrade
 * levels, costume equipping and the cash button. A shop purchase goes through StoreManager, which
 * opens a prompt and charges when Yes is chosen with enough coins. It then goes through
 * MerchManager, which updates the merch status, the matching power level or costume, the visible
 * buttons and the save. Shown reports whether a named button's object is active.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ShopTests
{
    private static bool Shown(TestScene scene, string button)
    {
        return scene.ButtonNamed(button).gameObject.activeSelf;
    }

    [Fact]
    public void TheShopShowsOneTabAtATime()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            NavigationManager nav = gm.m_NavigationManager;
            // Opening the shop moves the rig to x 15 and hides the main page UI. Main reverses
            // both.
            scene.Run("event SplashScreenToMainPage\ntap Shop");
            Assert.Equal(GameManager.GAME_STORE_PAGE, gm.m_GameState);
            Assert.Equal(15f, gm.m_PlayerController.m_Rig.position.x);
            Assert.False(nav.m_MainPageUI.activeSelf);

            // Each tab tap makes its own tab the only active one of the three.
            scene.Run("tap Bank");
            Assert.Equal(NavigationManager.TAB_BANK, nav.m_Tab);
            Assert.True(nav.m_BankTab.activeSelf && !nav.m_WorkshopTab.activeSelf && !nav.m_ClosetTab.activeSelf);
            scene.Run("tap Closet");
            Assert.Equal(NavigationManager.TAB_CLOSET, nav.m_Tab);
            Assert.True(nav.m_ClosetTab.activeSelf && !nav.m_BankTab.activeSelf && !nav.m_WorkshopTab.activeSelf);
            scene.Run("tap Workshop");
            Assert.Equal(NavigationManager.TAB_WORKSHOP, nav.m_Tab);
            Assert.True(nav.m_WorkshopTab.activeSelf && !nav.m_BankTab.activeSelf && !nav.m_ClosetTab.activeSelf);

            scene.Run("tap Main");
            Assert.Equal(GameManager.GAME_MAIN_PAGE, gm.m_GameState);
            Assert.Equal(0f, gm.m_PlayerController.m_Rig.position.x);
            Assert.True(nav.m_MainPageUI.activeSelf);
        }
    }

    [Fact]
    public void TheListFollowsTheFingerCoastsAndSpringsBack()
    {
        using (TestScene scene = new TestScene())
        {
            ButtonScroll scroll = (ButtonScroll)scene.ButtonNamed("Scroll");
            Transform list = scroll.m_Anchor;
            // Dragging 100 pixels upward from 540, 960, in two moves, leaves the list at -5
            // locally.
            scene.Run("event SplashScreenToMainPage\ntap Shop\ntouch 540 960\nmove 540 1010\nmove 540 1060");
            Assert.Equal(-5f, list.localPosition.y, 0.01f);

            // A long, fast drag followed by a lift leaves the list coasting in momentum mode, and
            // it is still rising 0.05 seconds later.
            scene.Run("move 540 1360\nmove 540 1760\nmove 540 1860");
            scene.Run("lift 540 1860");
            Assert.Equal(Button.MODE_MOMENTUM, scroll.m_Mode);
            float released = list.localPosition.y;
            scene.Run("wait 0.05");
            Assert.True(list.localPosition.y > released);

            // After three seconds the list has sprung back and rests at the top of its allowed
            // range, m_AnchorYRangeMax.
            scene.Run("wait 3");
            Assert.Equal(scroll.m_AnchorYRangeMax, list.localPosition.y, 0.01f);
        }
    }

    [Fact]
    public void YesPaysTheStoredPriceAndUpgrades()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            gm.m_CoinManager.AddCoin(150);
            // With 150 coins the Vacuum 0 upgrade is affordable, so the enough-coins prompt opens
            // in the GAME_STORE_PROMPT state.
            scene.Run("event SplashScreenToMainPage\ntap Shop\ntap \"Buy Vacuum 0\"");
            Assert.Equal(GameManager.GAME_STORE_PROMPT, gm.m_GameState);
            Assert.True(gm.m_StoreManager.m_PromptEnough.activeSelf);

            // Yes pays 100, leaving 50. It also raises the vacuum to level 1, swaps Buy Vacuum 0
            // for Buy Vacuum 1, and writes both coins and status to the save at once.
            scene.Run("tap Yes");
            Assert.Equal(GameManager.GAME_STORE_PAGE, gm.m_GameState);
            Assert.False(gm.m_StoreManager.m_PromptEnough.activeSelf);
            Assert.Equal(50, gm.m_CoinManager.m_Coin);
            Assert.Equal(Merch.STATUS_LEVEL_1, gm.m_MerchManager.m_MerchWorkshopVacuum.m_Status);
            Assert.Equal(1, gm.m_PowerManager.m_VacuumPowerLevel);
            Assert.False(Shown(scene, "Buy Vacuum 0"));
            Assert.True(Shown(scene, "Buy Vacuum 1"));
            GameData saved = gm.m_SaveLoadManager.Load();
            Assert.Equal(50, saved.m_Coin);
            Assert.Equal(Merch.STATUS_LEVEL_1, saved.m_MerchStatusWorkshopVacuum);
        }
    }

    [Fact]
    public void NoAndOKCloseThePromptWithoutSpending()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            gm.m_CoinManager.AddCoin(150);
            // No closes the prompt, leaving 150 coins and the monster still at level 0.
            scene.Run("event SplashScreenToMainPage\ntap Shop\ntap \"Buy Monster 0\"\ntap No");
            Assert.Equal(GameManager.GAME_STORE_PAGE, gm.m_GameState);
            Assert.False(gm.m_StoreManager.m_PromptEnough.activeSelf);
            Assert.Equal(150, gm.m_CoinManager.m_Coin);
            Assert.Equal(Merch.STATUS_LEVEL_0, gm.m_MerchManager.m_MerchWorkshopMonster.m_Status);

            // At 50 coins the same request opens the not-enough prompt. Yes and then OK close it
            // without spending or upgrading.
            gm.m_CoinManager.ReduceCoin(100);
            scene.Run("tap \"Buy Monster 0\"");
            Assert.True(gm.m_StoreManager.m_PromptNotEnough.activeSelf);
            scene.Run("tap Yes\ntap OK");
            Assert.Equal(GameManager.GAME_STORE_PAGE, gm.m_GameState);
            Assert.False(gm.m_StoreManager.m_PromptNotEnough.activeSelf);
            Assert.Equal(50, gm.m_CoinManager.m_Coin);
            Assert.Equal(Merch.STATUS_LEVEL_0, gm.m_MerchManager.m_MerchWorkshopMonster.m_Status);
        }
    }

    [Fact]
    public void ThePromptChargesTheLastRequestOnly()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            gm.m_CoinManager.AddCoin(500);
            // Two requests come before a single Yes. The second one, Bird at 30, replaces the
            // first, so Yes takes 500 - 30 = 470 and the vacuum stays at level 0.
            gm.m_StoreManager.BuyWithIGC("Vacuum", 100, 0);
            gm.m_StoreManager.BuyWithIGC("Bird", 30, 0);
            gm.m_StoreManager.ClickPromptYes();
            Assert.Equal(470, gm.m_CoinManager.m_Coin);
            Assert.Equal(Merch.STATUS_LEVEL_0, gm.m_MerchManager.m_MerchWorkshopVacuum.m_Status);
            Assert.Equal(Merch.STATUS_LEVEL_1, gm.m_MerchManager.m_MerchWorkshopBird.m_Status);
        }
    }

    [Fact]
    public void WorkshopLevelsClimbToThreeAndStop()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            // MerchManager.Buy skips the price prompt. Four buys of Monster give siren levels 1,
            // 2, 3, 3, because level 3 is the cap.
            for (int i = 1; i <= 4; i++)
            {
                gm.m_MerchManager.Buy("Monster");
                Assert.Equal(Math.Min(i, 3), gm.m_PowerManager.m_SirenPowerLevel);
            }
            Assert.Equal(Merch.STATUS_LEVEL_3, gm.m_MerchManager.m_MerchWorkshopMonster.m_Status);
            // At the cap the level-3 marker is shown and no Buy Monster 2 button is offered.
            Assert.True(gm.m_MerchManager.m_MerchWorkshopMonster.GetComponent<MerchWorkshop>().m_ButtonLevel3.activeSelf);
            Assert.False(Shown(scene, "Buy Monster 2"));
        }
    }

    [Fact]
    public void ACostumeIsBoughtEquippedShownAndUnequipped()
    {
        using (TestScene scene = new TestScene())
        {
            GameManager gm = scene.Game;
            gm.m_CoinManager.AddCoin(150);
            // A bought costume is owned but not equipped until Equip is tapped.
            scene.Run("event SplashScreenToMainPage\ntap Shop\ntap Closet\ntap \"Buy AnimeEye\"\ntap Yes");
            Assert.Equal(Merch.STATUS_OWNED_NOT_EQUIPPED, gm.m_MerchManager.m_MerchClosetAnimeEye.m_Status);
            Assert.True(Shown(scene, "Equip AnimeEye"));

            // Equipping AnimeEye sets costume id 0 and saves at once. The costume object at that
            // index is shown when a run starts.
            scene.Run("tap \"Equip AnimeEye\"");
            Assert.Equal(Merch.STATUS_OWNED_EQUIPPED, gm.m_MerchManager.m_MerchClosetAnimeEye.m_Status);
            Assert.Equal(0, gm.m_PlayerController.m_CostumeID);
            Assert.Equal(Merch.STATUS_OWNED_EQUIPPED, gm.m_SaveLoadManager.Load().m_MerchStatusClosetAnimeEye);

            scene.Run("tap Main\ntap Start\nevent CallGameStart");
            Assert.True(gm.m_PlayerController.m_CostumeList[0].activeSelf);
            // The run must end, through CallGameOver, before going back to the shop. Unequipping
            // then sets the id to -1 and saves.
            scene.Run("wait 3\nevent CallGameOver\nwait 1\ntap Shop\ntap Closet\ntap \"Unequip AnimeEye\"");
            Assert.Equal(-1, gm.m_PlayerController.m_CostumeID);
            Assert.Equal(Merch.STATUS_OWNED_NOT_EQUIPPED, gm.m_SaveLoadManager.Load().m_MerchStatusClosetAnimeEye);
            Assert.True(Shown(scene, "Equip AnimeEye"));
        }
    }

    [Fact]
    public void OnlyOneCostumeStaysEquipped()
    {
        using (TestScene scene = new TestScene())
        {
            MerchManager merch = scene.Game.m_MerchManager;
            // Equipping Mustache while AnimeEye is equipped unequips AnimeEye. Only Mustache's id
            // 1 remains, and the Equip and Unequip buttons swap to match.
            merch.Buy("AnimeEye");
            merch.Buy("Mustache");
            merch.Equip("AnimeEye");
            merch.Equip("Mustache");
            Assert.Equal(Merch.STATUS_OWNED_NOT_EQUIPPED, merch.m_MerchClosetAnimeEye.m_Status);
            Assert.Equal(Merch.STATUS_OWNED_EQUIPPED, merch.m_MerchClosetMustache.m_Status);
            Assert.Equal(1, scene.Game.m_PlayerController.m_CostumeID);
            Assert.True(Shown(scene, "Equip AnimeEye"));
            Assert.True(Shown(scene, "Unequip Mustache"));
        }
    }

    [Fact]
    public void TheCashButtonOnlyLogsTheRequest()
    {
        using (TestScene scene = new TestScene())
        {
            // Console output is shared by the whole process, so it is captured only around the
            // run. It is restored in finally even if a command throws, and test parallelization is
            // off for this assembly.
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                scene.Run("event SplashScreenToMainPage\ntap Shop\ntap Bank\ntap \"Buy Coins\"");
            }
            finally
            {
                Console.SetOut(console);
            }
            // The cash purchase only writes its request to the console: no coins are added and the
            // store page stays open.
            Assert.Contains("Buy with cash: Coins 1000 0.99$", log.ToString());
            Assert.Equal(0, scene.Game.m_CoinManager.m_Coin);
            Assert.Equal(GameManager.GAME_STORE_PAGE, scene.Game.m_GameState);
        }
    }
}
