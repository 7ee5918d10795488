/*
 * Builds the example's whole object graph by hand, in the order the constructor calls. First the
 * engine is reset and a GameManager is made with a Splash animator. Then come the managers, the
 * player rig with its camera and heads-up display, the menu pages with their buttons and merch,
 * and the level prefabs. Each Build step writes references and tuning values straight into public
 * fields of the game's components. Every button is also stored in m_Buttons under its name, which
 * is how ExampleHost finds buttons for Tap and Show. Pages sit side by side 15 units apart on x,
 * and each page button's offset is its page's x so a tap can reach it.
 */
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the Unity scene would hold, wired as the scene would wire it: GameManager
/// and its managers, the player rig, the pages and their buttons, and the prefab assets. Art is
/// a blank placeholder. No game rule lives here.
/// </summary>
public class ExampleScene
{
    public GameManager m_GameManager;
    public CameraPostEffect m_CameraPostEffect;
    /// <summary>
    /// Parent of the camera, the ball and the heads-up display, so all of them move together.
    /// </summary>
    public Transform m_Rig;
    /// <summary>
    /// Filled by MakeButton under each button's name; a later button with the same name would
    /// replace the earlier entry.
    /// </summary>
    public Dictionary<string, Button> m_Buttons = new Dictionary<string, Button>();

    public ExampleScene(string saveFolder)
    {
        // Reset comes before the save path is set and before any object is made.
        EngineHost.Reset();
        Application.persistentDataPath = saveFolder;

        GameObject gameManagerObject = new GameObject("Game Manager");
        // The Build steps below fill the fields of this GameManager.
        m_GameManager = gameManagerObject.AddComponent<GameManager>();
        // The splash clip plays first; its event calls SplashScreenToMainPage on this object.
        gameManagerObject.AddComponent<SpriteRenderer>();
        gameManagerObject.AddComponent<Animator>().Play("Splash");

        // The order matters: BuildRig, BuildPages and BuildLevel write into managers' fields,
        // which only exist after BuildManagers.
        BuildManagers();
        BuildRig();
        BuildPages();
        BuildLevel();
    }

    private static GameObject Make(string name, Transform parent, float x, float y)
    {
        GameObject go = new GameObject(name);
        // A null parent leaves the object at the root, where its local position is its world
        // position.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    private static GameObject Hidden(GameObject go)
    {
        // Returns the same object so it can be hidden and assigned in one expression.
        go.SetActive(false);
        return go;
    }

    private static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        // Made at the root and registered as an asset through EngineHost.MakeAsset, for the level
        // and managers to spawn copies from.
        EngineHost.MakeAsset(go);
        return go;
    }

    private static Animator MakeAnimator(string name, Transform parent, float x, float y)
    {
        GameObject go = Make(name, parent, x, y);
        // Each animator gets a SpriteRenderer on the same object.
        go.AddComponent<SpriteRenderer>();
        return go.AddComponent<Animator>();
    }

    private static CircleCollider2D MakeCollider(string name, Transform parent, float x, float y, float radius)
    {
        CircleCollider2D circle = Make(name, parent, x, y).AddComponent<CircleCollider2D>();
        circle.radius = radius;
        return circle;
    }

    private static TextMeshPro MakeText(string name, Transform parent, float x, float y)
    {
        return Make(name, parent, x, y).AddComponent<TextMeshPro>();
    }

    /// <summary>
    /// The object is the button's anchor, the rect's minimum corner; its hold image is a hidden
    /// child.
    /// </summary>
    private T MakeButton<T>(string name, Transform parent, float x, float y, float width, float height, float offsetX) where T : Button
    {
        GameObject go = Make(name, parent, x, y);
        T button = go.AddComponent<T>();
        button.m_Anchor = go.transform;
        button.m_Width = width;
        button.m_Height = height;
        button.m_OffsetX = offsetX;
        // m_HoldImage is looked up by reflection as a public field of T; button types without it
        // get no hold child.
        FieldInfo holdImage = typeof(T).GetField("m_HoldImage");
        if (holdImage != null)
        {
            // The hold image sits at the anchor's origin and starts hidden.
            holdImage.SetValue(button, Hidden(Make(name + " Hold", go.transform, 0f, 0f)));
        }
        m_Buttons[name] = button;
        return button;
    }

    private ButtonBuyWithIGC MakeBuyButton(string name, Transform parent, float x, float y, float offsetX, string merchName, int coin)
    {
        // Every buy-with-coins button has the same 3 by 1.2 rect.
        ButtonBuyWithIGC button = MakeButton<ButtonBuyWithIGC>(name, parent, x, y, 3f, 1.2f, offsetX);
        button.m_MerchName = merchName;
        button.m_Coin = coin;
        return button;
    }

    private void BuildManagers()
    {
        GameManager gm = m_GameManager;
        // The audio manager sits on its own object named BGM, apart from the other managers.
        gm.m_AudioManager = new GameObject("BGM").AddComponent<AudioManager>();
        gm.m_InputManager = new GameObject("Input Manager").AddComponent<InputManager>();
        gm.m_InputManager.m_MinSwipeRadius = 100f;

        // Most managers share this one Managers object, one component each.
        GameObject managers = new GameObject("Managers");
        gm.m_ScoreManager = managers.AddComponent<ScoreManager>();
        gm.m_SaveLoadManager = managers.AddComponent<SaveLoadManager>();
        gm.m_DataManager = managers.AddComponent<DataManager>();
        gm.m_AchievementManager = managers.AddComponent<AchievementManager>();
        gm.m_ExtraLifeManager = managers.AddComponent<ExtraLifeManager>();
        gm.m_StoreManager = managers.AddComponent<StoreManager>();
        gm.m_MerchManager = managers.AddComponent<MerchManager>();
        gm.m_SFXManager = managers.AddComponent<SFXManager>();
        gm.m_RZManager = managers.AddComponent<RZManager>();
        gm.m_AudioMixerManager = managers.AddComponent<AudioMixerManager>();
        gm.m_SettingManager = managers.AddComponent<SettingManager>();
        gm.m_StartDashManager = managers.AddComponent<StartDashManager>();
        gm.m_ReviveManager = managers.AddComponent<ReviveManager>();
        gm.m_PauseManager = managers.AddComponent<PauseManager>();
        gm.m_MiscManager = managers.AddComponent<MiscManager>();
        gm.m_PowerManager = managers.AddComponent<PowerManager>();
        gm.m_NavigationManager = managers.AddComponent<NavigationManager>();
        gm.m_HPManager = managers.AddComponent<HPManager>();
        gm.m_CoinManager = managers.AddComponent<CoinManager>();
        gm.m_OilManager = managers.AddComponent<OilManager>();
        gm.m_SceneManager = managers.AddComponent<SceneManager>();

        // Starting data: both volume levels are 2, the three workshop items are at level 0 and the
        // three closet items are not owned.
        DataManager data = gm.m_DataManager;
        data.m_BGMVolumeLevel = 2;
        data.m_SFXVolumeLevel = 2;
        data.m_MerchStatusWorkshopVacuum = Merch.STATUS_LEVEL_0;
        data.m_MerchStatusWorkshopMonster = Merch.STATUS_LEVEL_0;
        data.m_MerchStatusWorkshopBird = Merch.STATUS_LEVEL_0;
        data.m_MerchStatusClosetAnimeEye = Merch.STATUS_NOT_OWNED;
        data.m_MerchStatusClosetMustache = Merch.STATUS_NOT_OWNED;
        data.m_MerchStatusClosetAnimeFace = Merch.STATUS_NOT_OWNED;

        gm.m_SFXManager.m_SFXThrow = new GameObject("SFX Throw").AddComponent<AudioSource>();
        gm.m_SFXManager.m_SFXCoinCollect = new GameObject("SFX Coin Collect").AddComponent<AudioSource>();
        // A fresh mixer object, so Show reads its SFX and BGM values only through GetFloat.
        gm.m_AudioMixerManager.m_MainMixer = new AudioMixer { name = "Main Mixer" };

        HPManager hp = gm.m_HPManager;
        // HP tuning: default 100 and 5 per second, with a 2-second combo time.
        hp.m_DefaultHP = 100f;
        hp.m_HPPerSec = 5f;
        hp.m_ComboTime = 2f;
        hp.m_NPDefault = 10f;
        hp.m_NPIncreament = 5f;

        CoinManager coin = gm.m_CoinManager;
        // Coin and oil managers share the same combo settings: 2-second combo time, starting at 1,
        // rising by 1, with a maximum of 5.
        coin.m_ComboTime = 2f;
        coin.m_NPDefault = 1;
        coin.m_NPIncreament = 1;
        coin.m_NPMaxDefault = 5;

        OilManager oil = gm.m_OilManager;
        oil.m_ComboTime = 2f;
        oil.m_NPDefault = 1;
        oil.m_NPIncreament = 1;
        oil.m_NPMaxDefault = 5;

        PowerManager power = gm.m_PowerManager;
        // Base times for the powers: 5 s for siren and vacuum and 4 s for dragonfly, with a speed
        // multiplier of 2 for dragonfly.
        power.m_SirenTimeBase = 5f;
        power.m_VacuumTimeBase = 5f;
        power.m_DragonflyTimeBase = 4f;
        power.m_DragonflySpeedMultiplier = 2f;

        // Dash costs 50, lasts 2 s at speed 15; revive costs 100.
        gm.m_StartDashManager.m_DashSpeed = 15f;
        gm.m_StartDashManager.m_DashPrice = 50;
        gm.m_StartDashManager.m_DashTime = 2f;
        gm.m_ReviveManager.m_RevivePrice = 100;

        RZManager rz = gm.m_RZManager;
        // The robot zones' x, scale and length ranges: x from -3 to 3, scale from 0.8 to 1.2 and
        // length from 6 to 10.
        rz.m_PosXMin = -3f;
        rz.m_PosXMax = 3f;
        rz.m_ScaleMin = 0.8f;
        rz.m_ScaleMax = 1.2f;
        rz.m_LengthMin = 6f;
        rz.m_LengthMax = 10f;
    }

    private void BuildRig()
    {
        GameManager gm = m_GameManager;
        PlayerController player = new GameObject("Player").AddComponent<PlayerController>();
        gm.m_PlayerController = player;

        m_Rig = new GameObject("Rig").transform;
        // ExampleHost.Tap also reads this transform to place touches on buttons under it.
        player.m_Rig = m_Rig;
        GameObject cameraObject = Make("Main Camera", m_Rig, 0f, 0f);
        // Camera.main is assigned directly to the rig's camera.
        Camera.main = cameraObject.AddComponent<Camera>();
        m_CameraPostEffect = cameraObject.AddComponent<CameraPostEffect>();
        m_CameraPostEffect.m_CameraPostEffectMaterial = new Material { name = "Post Effect" };

        player.m_HoriSpeedStart = 2f;
        player.m_VertSpeedStart = 3f;
        player.m_BoundryRange = 4.5f;
        player.m_SpeedUpRate = 1f;
        player.m_PickUpColliderDefaultRadius = 1f;
        player.m_BallDefaultScale = Vector3.one;
        player.m_BallStartLocalPos = new Vector3(0f, 2f, 0f);
        player.m_BallMassStartRot = new Vector3(0f, 0f, -15f);
        // -1 is none of the closet costume IDs 0, 1 and 2.
        player.m_CostumeID = -1;

        // The ball starts at local (0, 2) under the rig, the same as m_BallStartLocalPos.
        Transform ball = Make("Ball", m_Rig, 0f, 2f).transform;
        player.m_Ball = ball;
        player.m_BallMass = Make("Ball Mass", ball, 0f, 0f).transform;
        player.m_BallSpriteOrange = Make("Ball Orange", player.m_BallMass, 0f, 0f).AddComponent<SpriteRenderer>();
        player.m_BoxAnimator = MakeAnimator("Box", ball, 0f, 0f);
        // The box animator starts hidden; the box-hit animator below does not.
        player.m_BoxAnimator.gameObject.SetActive(false);
        player.m_BoxHitAnimator = MakeAnimator("Box Hit", ball, 0f, 0f);
        // The AnimatorEventController sits on the box-hit object so events from its clips reach a
        // component there.
        player.m_BoxHitAnimator.gameObject.AddComponent<AnimatorEventController>();
        player.m_MiscAnimator = MakeAnimator("Misc", ball, 0f, 0f);
        player.m_Trail = Make("Trail", ball, 0f, 0f).AddComponent<ParticleSystem>();
        player.m_HitCollider = MakeCollider("Hit Collider", ball, 0f, 0f, 0.3f).gameObject;
        player.m_PickUpCollider = MakeCollider("Pick Up Collider", ball, 0f, 0f, 1f);
        // The vacuum collider, radius 3, starts hidden, while the dragonfly collider beside it
        // starts active.
        player.m_Vacuum = Hidden(MakeCollider("Vacuum Collider", ball, 0f, 0f, 3f).gameObject);
        player.m_Dragonfly = MakeCollider("Dragonfly Collider", ball, 0f, 0f, 0.4f).gameObject;
        player.m_ShadowCollider = MakeCollider("Shadow", ball, 0f, 0f, 0.2f);
        player.m_Siren = Make("Siren", ball, 0f, 0f);
        // The array order matches the closet costume IDs: AnimeEye 0, Mustache 1, AnimeFace 2.
        player.m_CostumeList = new GameObject[]
        {
            Hidden(Make("Costume AnimeEye", ball, 0f, 0f)),
            Hidden(Make("Costume Mustache", ball, 0f, 0f)),
            Hidden(Make("Costume AnimeFace", ball, 0f, 0f))
        };

        // The heads-up display rides on the rig, as the camera does.
        GameObject hud = Make("HUD", m_Rig, 0f, 0f);
        // The heads-up display elements sit near the top of the view, with the HP bar on the left
        // and the counters stacked on the right.
        gm.m_HPManager.m_HPBar = Make("HP Bar", hud.transform, -4f, 9f).transform;
        GameObject coinText = Make("Coin Text", hud.transform, 3f, 9f);
        gm.m_CoinManager.m_CoinText = coinText.AddComponent<TextMeshPro>();
        gm.m_CoinManager.m_CoinTextController = coinText.AddComponent<TextController>();
        gm.m_OilManager.m_OilText = MakeText("Oil Text", hud.transform, 3f, 8.4f);
        gm.m_ExtraLifeManager.m_GoldenFeatherText = Make("Golden Feather Text", hud.transform, 3f, 7.8f).AddComponent<Text>();

        // Buttons made first check the finger first, so Pause comes before the whole-screen Turn.
        gm.m_PauseManager.m_PauseButton = Hidden(MakeButton<ButtonPause>("Pause", hud.transform, 3.9f, 7.8f, 1.2f, 1.2f, 0f).gameObject);
        gm.m_PauseManager.m_ResumeButton = Hidden(MakeButton<ButtonResume>("Resume", hud.transform, -1.5f, 0f, 3f, 1.5f, 0f).gameObject);
        gm.m_ReviveManager.m_ReviveButton = Hidden(MakeButton<ButtonRevive>("Revive", hud.transform, -3.5f, -3f, 3f, 1.5f, 0f).gameObject);
        gm.m_ReviveManager.m_SkipReviveButton = Hidden(MakeButton<ButtonSkipRevive>("SkipRevive", hud.transform, 0.5f, -3f, 3f, 1.5f, 0f).gameObject);
        gm.m_MiscManager.m_GameOverButton = Hidden(MakeButton<ButtonGameOver>("GameOver", hud.transform, -1.5f, -6f, 3f, 1.5f, 0f).gameObject);

        GameObject bar = Make("Navigation Bar", hud.transform, 0f, 0f);
        NavigationManager nav = gm.m_NavigationManager;
        // The bar sits under the heads-up display, so its buttons are placed from the rig's
        // position as well.
        nav.m_NavigationBar = bar;
        nav.m_MainButton = MakeButton<ButtonMain>("Main", bar.transform, -4.8f, -9.4f, 3f, 1.2f, 0f);
        nav.m_ShopButton = MakeButton<ButtonShop>("Shop", bar.transform, -1.5f, -9.4f, 3f, 1.2f, 0f);
        nav.m_SettingsButton = MakeButton<ButtonSettings>("Settings", bar.transform, 1.8f, -9.4f, 3f, 1.2f, 0f);
        // Main starts hidden while Shop and Settings show, which matches starting on the main
        // page.
        nav.m_MainButton.gameObject.SetActive(false);
        // Each navigation button holds the objects of the other two.
        nav.m_MainButton.m_SettingsButton = nav.m_SettingsButton.gameObject;
        nav.m_MainButton.m_ShopButton = nav.m_ShopButton.gameObject;
        nav.m_ShopButton.m_MainButton = nav.m_MainButton.gameObject;
        nav.m_ShopButton.m_SettingsButton = nav.m_SettingsButton.gameObject;
        nav.m_SettingsButton.m_MainButton = nav.m_MainButton.gameObject;
        nav.m_SettingsButton.m_ShopButton = nav.m_ShopButton.gameObject;

        // The turn button covers the whole screen and stays put: any touch in a run hits it.
        MakeButton<ButtonTurn>("Turn", null, -5.4f, -9.6f, 10.8f, 19.2f, 0f);
    }

    private void BuildPages()
    {
        GameManager gm = m_GameManager;
        NavigationManager nav = gm.m_NavigationManager;

        // Main page, x 0.
        GameObject mainPage = Make("Main Page", null, 0f, 0f);
        // Start sits under Main Page UI, so hiding that object also takes Start out of Show's
        // button list.
        nav.m_MainPageUI = Make("Main Page UI", mainPage.transform, 0f, 0f);
        MakeButton<ButtonStart>("Start", nav.m_MainPageUI.transform, -1.5f, -2f, 3f, 1.5f, 0f);
        // StartDash sits on the main page itself, outside Main Page UI, and starts hidden.
        gm.m_StartDashManager.m_StartDashButton = Hidden(MakeButton<ButtonStartDash>("StartDash", mainPage.transform, 1f, -5f, 3f, 1.2f, 0f).gameObject);
        GameObject scene = Make("Scene", mainPage.transform, 0f, 2f);
        scene.AddComponent<SpriteRenderer>();
        // The idle state is not one of ExampleHost's event states, so an unnamed event skips this
        // object until its state changes.
        scene.AddComponent<Animator>().Play("Idle");
        scene.AddComponent<AnimatorEventController>();
        gm.m_SceneManager.m_Scene = scene;

        // Shop page, x 15: three tabs; the workshop's upgrades sit on a scrolling list.
        GameObject shopPage = Make("Shop Page", null, 15f, 0f);
        // Offset 15 is the shop page's x, which Tap subtracts to bring the page into view.
        MakeButton<ButtonWorkshop>("Workshop", shopPage.transform, -5f, 7.5f, 3f, 1.2f, 15f);
        MakeButton<ButtonBank>("Bank", shopPage.transform, -1.5f, 7.5f, 3f, 1.2f, 15f);
        MakeButton<ButtonCloset>("Closet", shopPage.transform, 2f, 7.5f, 3f, 1.2f, 15f);
        // Only the workshop tab starts visible; the bank and closet tabs are hidden.
        nav.m_WorkshopTab = Make("Workshop Tab", shopPage.transform, 0f, 0f);
        nav.m_BankTab = Hidden(Make("Bank Tab", shopPage.transform, 0f, 0f));
        nav.m_ClosetTab = Hidden(Make("Closet Tab", shopPage.transform, 0f, 0f));

        GameObject scrollHolder = Make("Scroll Holder", nav.m_WorkshopTab.transform, -4.5f, 0f);
        // The list starts at local y -6, the bottom of the scroll range set below.
        Transform list = Make("Scroll List", scrollHolder.transform, 0f, -6f).transform;
        // Rows sit at list-local y 10, 7 and 4, top to bottom.
        MerchWorkshop vacuum = MakeWorkshopMerch<MerchWorkshopVacuum>("Vacuum", list, 10f);
        MerchWorkshop monster = MakeWorkshopMerch<MerchWorkshopMonster>("Monster", list, 7f);
        MerchWorkshop bird = MakeWorkshopMerch<MerchWorkshopBird>("Bird", list, 4f);
        ButtonScroll scroll = MakeButton<ButtonScroll>("Scroll", scrollHolder.transform, 0f, 0f, 9f, 12f, 15f);
        // The anchor is moved from the holder onto the list, so Tap centres on the list's position
        // and Show's list y reads the list. The hold image stays under the holder.
        scroll.m_Anchor = list;
        scroll.m_AnchorYRangeMin = -6f;
        // The list's local y is kept between -6 and -2.
        scroll.m_AnchorYRangeMax = -2f;
        scroll.m_ReturnSpd = 5f;
        scroll.m_MoveSpd = 50f;
        scroll.m_MomentumMultiplier = 1f;
        scroll.m_MomentumDecrease = 0.1f;
        scroll.m_MomentumYMin = 0.01f;
        scroll.m_ScollBarTopBorder = 7f;
        scroll.m_ScollBarBottomBorder = -8.5f;

        ButtonBuyWithCash buyCoins = MakeButton<ButtonBuyWithCash>("Buy Coins", nav.m_BankTab.transform, -1.5f, 0f, 3f, 1.2f, 15f);
        // The one bank item, bought with a cash price of 0.99.
        buyCoins.m_MerchName = "Coins 1000";
        buyCoins.m_Cash = 0.99f;

        // The closet rows sit at tab-local y 3, 0 and -3, with costume IDs 0, 1 and 2.
        MerchCloset animeEye = MakeClosetMerch("AnimeEye", 0, nav.m_ClosetTab.transform, 3f);
        MerchCloset mustache = MakeClosetMerch("Mustache", 1, nav.m_ClosetTab.transform, 0f);
        MerchCloset animeFace = MakeClosetMerch("AnimeFace", 2, nav.m_ClosetTab.transform, -3f);

        MerchManager merch = gm.m_MerchManager;
        merch.m_MerchWorkshopVacuum = vacuum;
        merch.m_MerchWorkshopMonster = monster;
        merch.m_MerchWorkshopBird = bird;
        merch.m_MerchClosetAnimeEye = animeEye;
        merch.m_MerchClosetMustache = mustache;
        merch.m_MerchClosetAnimeFace = animeFace;
        merch.m_MerchWorkshopList = new MerchWorkshop[] { vacuum, monster, bird };
        merch.m_MerchClosetList = new MerchCloset[] { animeEye, mustache, animeFace };
        // Workshop items then closet items; Show prints them in this order.
        merch.m_MerchList = new Merch[] { vacuum, monster, bird, animeEye, mustache, animeFace };

        // Both prompts start hidden under the shop page, so their Yes, No and OK buttons appear in
        // Show only while a prompt is shown.
        gm.m_StoreManager.m_PromptEnough = Hidden(Make("Prompt Enough", shopPage.transform, 0f, 0f));
        MakeButton<ButtonPromptYes>("Yes", gm.m_StoreManager.m_PromptEnough.transform, -3.5f, -1f, 3f, 1.2f, 15f);
        MakeButton<ButtonPromptNo>("No", gm.m_StoreManager.m_PromptEnough.transform, 0.5f, -1f, 3f, 1.2f, 15f);
        gm.m_StoreManager.m_PromptNotEnough = Hidden(Make("Prompt Not Enough", shopPage.transform, 0f, 0f));
        MakeButton<ButtonPromptOK>("OK", gm.m_StoreManager.m_PromptNotEnough.transform, -1.5f, -1f, 3f, 1.2f, 15f);

        // Settings page, x 30: four dots a channel between its down and up buttons.
        GameObject settingsPage = Make("Settings Page", null, 30f, 0f);
        MakeButton<ButtonSFXDown>("SFXDown", settingsPage.transform, -4.5f, 3f, 1.2f, 1.2f, 30f);
        MakeButton<ButtonSFXUp>("SFXUp", settingsPage.transform, 3.3f, 3f, 1.2f, 1.2f, 30f);
        MakeButton<ButtonBGMDown>("BGMDown", settingsPage.transform, -4.5f, 0f, 1.2f, 1.2f, 30f);
        MakeButton<ButtonBGMUp>("BGMUp", settingsPage.transform, 3.3f, 0f, 1.2f, 1.2f, 30f);
        // Credit holds the Settings button object, as the navigation buttons hold one another's.
        MakeButton<ButtonCredit>("Credit", settingsPage.transform, -1.5f, -4f, 3f, 1.2f, 30f).m_SettingsButton = nav.m_SettingsButton.gameObject;
        // Each channel has four dots, at x -2.5, -1, 0.5 and 2, between the down button at -4.5
        // and the up button at 3.3.
        gm.m_SettingManager.m_SFXDots = new GameObject[4];
        gm.m_SettingManager.m_BGMDots = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            gm.m_SettingManager.m_SFXDots[i] = Make("SFX Dot " + i, settingsPage.transform, -2.5f + 1.5f * i, 3.5f);
            gm.m_SettingManager.m_BGMDots[i] = Make("BGM Dot " + i, settingsPage.transform, -2.5f + 1.5f * i, 0.5f);
        }

        // Game over page, x 45; credits page, x 60.
        GameObject gameOverPage = Make("Game Over Page", null, 45f, 0f);
        MakeButton<ButtonReady>("Ready", gameOverPage.transform, -1.5f, -5f, 3f, 1.5f, 45f);
        nav.m_ScoreText = MakeText("Score Text", gameOverPage.transform, 0f, 4f);
        nav.m_HighScoreText = MakeText("High Score Text", gameOverPage.transform, 0f, 3f);
        nav.m_CoinCollectedText = MakeText("Coin Collected Text", gameOverPage.transform, 0f, 2f);
        nav.m_GameOverImage = Make("Game Over Image", gameOverPage.transform, 0f, 6f).AddComponent<SpriteRenderer>();
        string[] causes = { "Robo One", "Robo One Special", "Robo Two", "Robo Three", "Robo Three Dragonfly", "Manhole", "Boundary", "Robo Zero" };
        // One sprite per cause, each named after it; Status prints the name of the sprite on the
        // game-over image.
        nav.m_GameOverSprites = new Sprite[causes.Length];
        for (int i = 0; i < causes.Length; i++)
        {
            nav.m_GameOverSprites[i] = new Sprite { name = causes[i] };
        }
        // The credits page is a plain object with nothing on it.
        Make("Credit Page", null, 60f, 0f);
    }

    /// <summary>
    /// One row of the workshop list: a buy button for levels 0 to 2 and a plain one for the top
    /// level, all in one place; the merch shows one of them.
    /// </summary>
    private T MakeWorkshopMerch<T>(string merchName, Transform list, float y) where T : MerchWorkshop
    {
        T merch = new GameObject("Merch " + merchName).AddComponent<T>();
        merch.m_MerchName = merchName;
        // Level buttons at m_Coin 100, 200 and 400 share one spot on the row, so only the one the
        // merch shows can take a tap.
        merch.m_ButtonLevel0 = MakeBuyButton("Buy " + merchName + " 0", list, 0.2f, y, 15f, merchName, 100).gameObject;
        merch.m_ButtonLevel1 = MakeBuyButton("Buy " + merchName + " 1", list, 0.2f, y, 15f, merchName, 200).gameObject;
        merch.m_ButtonLevel2 = MakeBuyButton("Buy " + merchName + " 2", list, 0.2f, y, 15f, merchName, 400).gameObject;
        // The top level is a plain object, not a button, so it never enters m_Buttons.
        merch.m_ButtonLevel3 = Make(merchName + " Max", list, 0.2f, y);
        return merch;
    }

    private MerchCloset MakeClosetMerch(string merchName, int costumeID, Transform tab, float y)
    {
        MerchCloset merch = new GameObject("Merch " + merchName).AddComponent<MerchCloset>();
        merch.m_MerchName = merchName;
        merch.m_CostumeID = costumeID;
        // Buy, Equip and Unequip are stacked on one spot, with Buy at m_Coin 150.
        merch.ButtonBuy = MakeBuyButton("Buy " + merchName, tab, -1.5f, y, 15f, merchName, 150).gameObject;
        ButtonEquip equip = MakeButton<ButtonEquip>("Equip " + merchName, tab, -1.5f, y, 3f, 1.2f, 15f);
        equip.m_MerchName = merchName;
        merch.ButtonEquip = equip.gameObject;
        ButtonUnequip unequip = MakeButton<ButtonUnequip>("Unequip " + merchName, tab, -1.5f, y, 3f, 1.2f, 15f);
        unequip.m_MerchName = merchName;
        merch.ButtonUnequip = unequip.gameObject;
        return merch;
    }

    private void BuildLevel()
    {
        GameManager gm = m_GameManager;
        LevelManager level = new GameObject("Level Manager").AddComponent<LevelManager>();
        gm.m_LevelManager = level;
        // The container and tutorial-zone prefabs carry no components here.
        level.m_ContainerPrefab = Prefab("Container");
        level.m_TZPrefab = Prefab("Tutorial Zone");
        level.m_Tutorial = true;
        // Start locations and detect ranges on the level's axis, one pair for each zone kind, with
        // the tutorial on.
        level.m_TZStartLocation = 8f;
        level.m_TZOffset = 10f;
        level.m_RZStartLocation = 12f;
        level.m_RZDetectRange = 25f;
        level.m_EZStartLocation = 0f;
        level.m_EZDetectRange = 25f;
        level.m_BGStartLocation = 0f;
        level.m_BGDetectRange = 25f;
        level.m_PZStartLocation = 15f;
        level.m_PZDetectRange = 25f;

        GameObject environment = Prefab("Environment Zone");
        EZController ez = environment.AddComponent<EZController>();
        ez.m_Length = 20f;
        ez.m_DestroyDistance = 30f;
        // Five environment prefabs, numbered 0 to 4, each built the same way.
        ez.m_EnvironmentZeroPrefab = MakeEnvironment(0);
        ez.m_EnvironmentOnePrefab = MakeEnvironment(1);
        ez.m_EnvironmentTwoPrefab = MakeEnvironment(2);
        ez.m_EnvironmentThreePrefab = MakeEnvironment(3);
        ez.m_EnvironmentFourPrefab = MakeEnvironment(4);
        level.m_EZPrefab = environment;

        GameObject background = Prefab("Background");
        BackgroundController bg = background.AddComponent<BackgroundController>();
        bg.m_Length = 20f;
        bg.m_DestroyDistance = 30f;
        Make("Background Image", background.transform, 0f, 0f).AddComponent<SpriteRenderer>();
        level.m_BGPrefab = background;

        GameObject powerZone = Prefab("Power Zone");
        PZController pz = powerZone.AddComponent<PZController>();
        pz.m_DestroyDistance = 30f;
        pz.m_PowerSiren = MakePowerPickup("Siren");
        pz.m_PowerVacuum = MakePowerPickup("Vacuum");
        pz.m_PowerDragonfly = MakePowerPickup("Dragonfly");
        level.m_PZPrefab = powerZone;

        // Robot prefab order: One, One Special, Two, Three.
        gm.m_RZManager.m_RoboPrefabs = new GameObject[] { MakeRoboOne(), MakeRoboOneSpecial(), MakeRoboTwo(), MakeRoboThree() };

        // Each coin tier and oil uses the same flyer setup; only the name differs.
        gm.m_CoinManager.m_CoinCopperPrefab = MakeFlyer<CoinController>("Coin Copper");
        gm.m_CoinManager.m_CoinSilverPrefab = MakeFlyer<CoinController>("Coin Silver");
        gm.m_CoinManager.m_CoinGoldPrefab = MakeFlyer<CoinController>("Coin Gold");
        gm.m_OilManager.m_OilPrefab = MakeFlyer<OilController>("Oil");
    }

    /// <summary>
    /// Each environment zone holds a manhole, a pipe, a face and a tree by the sides.
    /// </summary>
    private GameObject MakeEnvironment(int n)
    {
        GameObject env = Prefab("Environment " + n);

        GameObject manhole = Make("Manhole", env.transform, -4f, -3f);
        manhole.AddComponent<CircleCollider2D>().radius = 0.5f;
        manhole.AddComponent<SpriteRenderer>();
        // The Animator is added to the manhole object and assigned to its controller in one step.
        manhole.AddComponent<ManholeController>().m_Animator = manhole.AddComponent<Animator>();
        manhole.AddComponent<AnimatorEventController>();

        // The pipe's collider is added to the same object as its PipeController.
        Make("Pipe", env.transform, 4f, -8f).AddComponent<PipeController>().gameObject.AddComponent<CircleCollider2D>().radius = 0.5f;

        GameObject faceObject = Make("Face", env.transform, -4f, -13f);
        faceObject.AddComponent<CircleCollider2D>().radius = 0.5f;
        FaceController face = faceObject.AddComponent<FaceController>();
        face.m_Animator = MakeAnimator("Face Image", faceObject.transform, 0f, 0f);
        face.m_HitAnimator = MakeAnimator("Face Hit", faceObject.transform, 0f, 0f);
        // The hit animator plays Hit, one of ExampleHost's event states, but starts hidden, so
        // SendEvent skips it until it is shown.
        face.m_HitAnimator.Play("Hit");
        face.m_HitAnimator.gameObject.AddComponent<AnimatorEventController>();
        face.m_HitAnimator.gameObject.SetActive(false);

        TreeController tree = Make("Tree", env.transform, 4f, -17f).AddComponent<TreeController>();
        tree.m_Arm = Make("Arm", tree.transform, 0f, 0f).transform;
        tree.m_ImageHolder = Make("Images", tree.m_Arm, 0f, 0f).transform;
        // The leaf is a separate prefab asset, not a child of the tree.
        GameObject leaf = Prefab("Leaf");
        leaf.AddComponent<SpriteRenderer>();
        tree.m_Images = new GameObject[] { leaf };
        return env;
    }

    private GameObject MakePowerPickup(string powerType)
    {
        GameObject pickup = Prefab(powerType);
        pickup.AddComponent<CircleCollider2D>().radius = 0.6f;
        PowerController power = pickup.AddComponent<PowerController>();
        // The power type is the same string as the prefab's name: Siren, Vacuum or Dragonfly.
        power.m_PowerType = powerType;
        power.m_MoveYMin = 0f;
        power.m_MoveYMax = 0.5f;
        power.m_MoveSpeed = 1f;
        // Movement range from 0 to 0.5 along +y at speed 1, and scale range from 0.8 to 1.2.
        power.m_MoveDir = new Vector3(0f, 1f, 0f);
        power.m_ExpandMin = 0.8f;
        power.m_ExpandMax = 1.2f;
        power.m_Image = Make("Image", pickup.transform, 0f, 0f).transform;
        power.m_Image.gameObject.AddComponent<SpriteRenderer>();
        power.m_Shadow = Make("Shadow", pickup.transform, 0f, 0f).transform;
        return pickup;
    }

    /// <summary>
    /// The robot's root: its controller, its arm, and its body animator inside the arm.
    /// </summary>
    private static RoboController MakeRobo(string name)
    {
        GameObject robo = Prefab(name);
        RoboController controller = robo.AddComponent<RoboController>();
        // Each robot's delay maximum is 0.5.
        controller.m_DelayMax = 0.5f;
        controller.m_Arm = Make("Arm", robo.transform, 0f, 0f).transform;
        controller.m_Animator = MakeAnimator("Body", controller.m_Arm, 0f, 0f);
        return controller;
    }

    private static T MakeZone<T>(string name, RoboController robo, float x, float radius) where T : MonoBehaviour
    {
        CircleCollider2D circle = MakeCollider(name, robo.m_Arm, x, 0f, radius);
        T zone = circle.gameObject.AddComponent<T>();
        // The controller is set by reflection on a public field named m_RoboController; a T
        // without that field makes GetField return null and the call throw.
        zone.GetType().GetField("m_RoboController").SetValue(zone, robo);
        return zone;
    }

    private static Transform MakeCoinBag(RoboController robo)
    {
        // The coin bag sits at the arm's origin and is shared by a robot's points zone and vacuum
        // zone.
        return Make("Coin Bag", robo.m_Arm, 0f, 0f).transform;
    }

    /// <summary>
    /// The vacuum zone stays off until a vacuum power opens it.
    /// </summary>
    private static CircleCollider2D MakeVacuumZone(RoboController robo, Transform bag)
    {
        RoboPowerVacuum vacuum = MakeZone<RoboPowerVacuum>("Vacuum Zone", robo, 0f, 2.5f);
        vacuum.m_CoinBag = bag;
        vacuum.m_TimeBetweenCoins = 0.05f;
        CircleCollider2D circle = vacuum.GetComponent<CircleCollider2D>();
        // Only the collider is disabled; the zone's object and component stay active.
        circle.enabled = false;
        return circle;
    }

    private GameObject MakeRoboOne()
    {
        RoboController robo = MakeRobo("Robo One");
        MakeZone<RoboOneHit>("Hit Zone", robo, 0f, 0.5f);
        Transform bag = MakeCoinBag(robo);
        // The points zone (radius 1.5) surrounds the smaller hit zone (radius 0.5) at the same
        // spot.
        RoboPointsController points = MakeZone<RoboPointsController>("Points Zone", robo, 0f, 1.5f);
        points.m_CoinBag = bag;
        points.m_TimeBetweenCoins = 0.05f;
        points.m_PointsText = MakeText("Points Text", points.transform, 0f, 1f);
        points.m_FadeSpeed = 0.1f;
        // RoboOnePower gets the points and vacuum colliders of this same robot.
        RoboOnePower power = robo.gameObject.AddComponent<RoboOnePower>();
        power.m_RoboController = robo;
        power.m_PointsZoneCollider = points.GetComponent<CircleCollider2D>();
        power.m_VacuumZoneCollider = MakeVacuumZone(robo, bag);
        return robo.gameObject;
    }

    private GameObject MakeRoboOneSpecial()
    {
        RoboController robo = MakeRobo("Robo One Special");
        // The hit animator starts hidden, like the one on the face.
        robo.m_HitAnimator = MakeAnimator("Robo Hit", robo.m_Arm, 0f, 0f);
        robo.m_HitAnimator.gameObject.AddComponent<AnimatorEventController>();
        robo.m_HitAnimator.gameObject.SetActive(false);
        // The two hit zones sit 0.6 to either side of the arm, each tagged with its side.
        MakeZone<RoboOneHitSpecial>("Hit Left", robo, -0.6f, 0.5f).m_ColliderSide = "Left";
        MakeZone<RoboOneHitSpecial>("Hit Right", robo, 0.6f, 0.5f).m_ColliderSide = "Right";
        return robo.gameObject;
    }

    private GameObject MakeRoboTwo()
    {
        RoboController robo = MakeRobo("Robo Two");
        // The robot walks between x -3 and 3 at a speed from 1.5 to 2.5, starting leftward.
        robo.m_Walk = true;
        robo.m_WalkLeftBorder = -3f;
        robo.m_WalkRightBorder = 3f;
        robo.m_WalkSpeedMin = 1.5f;
        robo.m_WalkSpeedMax = 2.5f;
        robo.m_WalkDir = Vector3.left;
        // The animation controller drives the same body animator as the robot controller.
        robo.gameObject.AddComponent<RoboTwoAnimationController>().m_Animator = robo.m_Animator;
        MakeZone<RoboTwoHit>("Hit Zone", robo, 0f, 0.5f);
        return robo.gameObject;
    }

    private GameObject MakeRoboThree()
    {
        RoboController robo = MakeRobo("Robo Three");
        MakeZone<RoboThreeHit>("Hit Zone", robo, 0f, 0.5f);
        Transform bag = MakeCoinBag(robo);
        RoboOilPointsController oil = MakeZone<RoboOilPointsController>("Oil Zone", robo, 0f, 1.5f);
        oil.m_CoinBag = bag;
        oil.m_TimeBetweenCoins = 0.05f;
        oil.m_PointsText = MakeText("Points Text", oil.transform, 0f, 1f);
        oil.m_FadeSpeed = 0.1f;
        RoboThreePower power = robo.gameObject.AddComponent<RoboThreePower>();
        power.m_RoboController = robo;
        power.m_PointsZoneCollider = oil.GetComponent<CircleCollider2D>();
        power.m_VacuumZoneCollider = MakeVacuumZone(robo, bag);
        // The dragonfly zone shares the oil zone's 1.5 radius and, like the vacuum zone, starts
        // disabled.
        power.m_DragonflyZoneCollider = MakeZone<RoboPowerDragonfly>("Dragonfly Zone", robo, 0f, 1.5f).GetComponent<CircleCollider2D>();
        power.m_DragonflyZoneCollider.enabled = false;
        return robo.gameObject;
    }

    private static GameObject MakeFlyer<T>(string name) where T : MonoBehaviour
    {
        GameObject flyer = Prefab(name);
        flyer.AddComponent<SpriteRenderer>();
        T controller = flyer.AddComponent<T>();
        // Every flyer's m_Speed is set to 12 by reflection, so T must declare a public m_Speed
        // field.
        controller.GetType().GetField("m_Speed").SetValue(controller, 12f);
        if (controller is CoinController coin)
        {
            // Only coins get a value, of 1 each.
            coin.m_Value = 1;
        }
        return flyer;
    }
}
