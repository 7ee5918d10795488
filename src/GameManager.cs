/*
 * A central singleton that holds every manager and drives the game through the integer state
 * machine in m_GameState, which other components poll before acting. Start sets the splash state
 * and starts the managers in a fixed order. The transition methods then move play from the main
 * page through the start animation into play, and into the over animation on death. From there the
 * game either returns to play on revive, or goes to the over page, where progress is saved and the
 * level is torn down and rebuilt. Half a second later the ready state is reached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Awake assigns this before any Start runs. A second GameManager leaves it pointing at the
    /// first.
    /// </summary>
    public static GameManager instance; //singleton
    
    public AudioManager m_AudioManager;
    public PlayerController m_PlayerController;
    public LevelManager m_LevelManager;
    public SceneManager m_SceneManager;
    public ScoreManager m_ScoreManager;
    public HPManager m_HPManager;
    public CoinManager m_CoinManager;
    public OilManager m_OilManager;
    public SaveLoadManager m_SaveLoadManager;
    public DataManager m_DataManager;
    public ExtraLifeManager m_ExtraLifeManager;
    public AchievementManager m_AchievementManager;
    public InputManager m_InputManager;

    public PowerManager m_PowerManager;
    public NavigationManager m_NavigationManager;
    public StoreManager m_StoreManager;
    
    public MerchManager m_MerchManager;
    public SFXManager m_SFXManager;
    public RZManager m_RZManager;  // roboZone
    public AudioMixerManager m_AudioMixerManager;
    public SettingManager m_SettingManager;
    public StartDashManager m_StartDashManager;
    public ReviveManager m_ReviveManager;
    public PauseManager m_PauseManager;
    public MiscManager m_MiscManager;

    /// <summary>
    /// Components such as HPManager and EZController act only when this equals GAME_ON, so any
    /// other state, including GAME_PAUSE, freezes HP drain and zone cleanup.
    /// </summary>
    public int m_GameState;
    public const int GAME_SPLASH_SCREEN = -1;
    public const int GAME_MAIN_PAGE = 0;
    public const int GAME_STORE_PAGE = 1;
    public const int GAME_SETTINGS_PAGE = 2;
    public const int GAME_CREDIT_PAGE = 3;
    public const int GAME_START_ANIMATION = 4;
    public const int GAME_ON = 5;
    public const int GAME_PAUSE = 6;
    public const int GAME_OVER_ANIMATION = 7;
    public const int GAME_OVER_PAGE = 8;
    public const int GAME_OVER_READY = 9;
    public const int GAME_STORE_PROMPT = 10;

    void Awake()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
        // This is half the screen height in world units at 100 pixels per unit: a 1920-pixel-tall
        // screen gives size 9.6, a view 19.2 units tall.
        Camera.main.orthographicSize = (float)Screen.height / 100 / 2;

        if (instance == null)
        {
            instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        m_GameState = GAME_SPLASH_SCREEN;
        InitData();
    }

    private void InitData()
    {
        // DataManagerStart comes last, after the managers above have been started.
        m_PlayerController.PlayerControllerStart();
        m_HPManager.HPManagerStart();
        m_CoinManager.CoinManagerStart();
        m_OilManager.OilManagerStart();
        m_ExtraLifeManager.ExtraLifeManagerStart();
        m_MerchManager.MerchManagerStart();
        m_DataManager.DataManagerStart();
    }

    // Update is called once per frame
    void Update()
    {
        // Test pause
        switch (m_GameState) {
            // P toggles between play and pause; in every other state the key does nothing.
            case GAME_ON:
                if (Input.GetKeyDown(KeyCode.P)) {
                    Pause();
                }
                break;
            case GAME_PAUSE:
                if (Input.GetKeyDown(KeyCode.P)) {
                    Resume();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Moving the state away from GAME_ON is what halts gameplay updates. Audio is paused and the
    /// pause button is swapped for the resume button.
    /// </summary>
    public void Pause()
    {
        m_GameState = GAME_PAUSE;
        m_AudioManager.PauseAudio();

        m_PauseManager.m_PauseButton.SetActive(false);
        m_PauseManager.m_ResumeButton.SetActive(true);
    }

    public void Resume()
    {
        m_GameState = GAME_ON;
        m_AudioManager.UnPauseAudio();

        m_PauseManager.m_PauseButton.SetActive(true);
        m_PauseManager.m_ResumeButton.SetActive(false);
    }

    public void SplashScreenToMainPage()
    {
        m_GameState = GAME_MAIN_PAGE;
    }

    public void MainPageToStartAnimation()
    {
        m_GameState = GAME_START_ANIMATION;

        m_SceneManager.PlayStartAnimation();

        m_NavigationManager.HideNavigationBar();
    }

    /// <summary>
    /// Ends the start animation: play begins, the box animates with the costume shown, and the
    /// intro scene object is disabled.
    /// </summary>
    public void StartAnimationToOn()
    {
        m_GameState = GAME_ON;
        
        m_AudioManager.PlayAudio();

        m_PlayerController.m_BoxAnimator.gameObject.SetActive(true);
        m_PlayerController.PlayBoxAnimation();

        m_PlayerController.ShowCostume();

        m_PauseManager.m_PauseButton.SetActive(true);

        m_SceneManager.m_Scene.SetActive(false);
    }

    public void OverReadyToStartAnimation()
    {
        m_GameState = GAME_START_ANIMATION;

        m_SceneManager.PlayStartAnimation();
        m_NavigationManager.OpenMainPage();

        m_NavigationManager.HideNavigationBar();
    }

    /// <summary>
    /// The shared entry point for deaths from HPManager, FaceController and ManholeController. It
    /// hides the costume and the pause button, while each caller shows its own hit effect.
    /// </summary>
    public void OnToOverAnimation()
    {
        m_GameState = GAME_OVER_ANIMATION;

        m_PlayerController.HideCostume();
        m_PauseManager.m_PauseButton.SetActive(false);
    }

    /// <summary>
    /// The revive path out of the over animation. It clears the reviving flag, hides the hit
    /// animator, shows the box again and calls BoundryReviveAdjust before replaying the box
    /// animation, then calls StartIFrame with one second.
    /// </summary>
    public void OverAnimationToOn()
    {
        m_GameState = GAME_ON;
        m_ReviveManager.m_Reviving = false;

        m_ReviveManager.m_CurrentHitAnimator.gameObject.SetActive(false);

        m_PlayerController.m_BoxAnimator.gameObject.SetActive(true);

        m_PlayerController.BoundryReviveAdjust();
        m_PlayerController.PlayBoxAnimation();
        m_PlayerController.ShowCostume();

        m_PlayerController.StartIFrame(1f);
        
        m_PauseManager.m_PauseButton.SetActive(true);
    }

    public void OverAnimationToOverPage()
    {
        // The match count and score total are recorded before SaveGameData so the save includes
        // them, and the score is read before Clear and Init run below.
        m_AchievementManager.NumOfMatchesAdd();
        m_AchievementManager.TotalScoreAdd(m_ScoreManager.m_Score);

        m_GameState = GAME_OVER_PAGE;
        m_AudioManager.StopAudio();

        // The state stays GAME_OVER_PAGE for half a second before the coroutine sets
        // GAME_OVER_READY.
        StartCoroutine(OverPageToOverReady());

        m_DataManager.SaveGameData();

        m_NavigationManager.OpenGameOverPage();
        m_NavigationManager.ShowNavigationBar();

        m_MiscManager.m_GameOverButton.SetActive(false);

        // Clear must run before Init. LevelManager.Clear destroys the current container, and Init
        // then replaces m_Container with a new one; in the reverse order the old level would lose
        // its reference and never be destroyed.
        Clear();
        Init();
    }

    private IEnumerator OverPageToOverReady()
    {
        yield return new WaitForSeconds(0.5f);
        m_GameState = GAME_OVER_READY;
    }

    /// <summary>
    /// Resets each manager for the next run; LevelManager.Init builds a fresh level container here.
    /// </summary>
    private void Init()
    {
        m_LevelManager.Init();
        m_PlayerController.Init();
        m_ScoreManager.Init();
        m_HPManager.Init();
        m_CoinManager.Init();
        m_ExtraLifeManager.Init();
        m_SceneManager.Init();
        m_RZManager.Init();
    }

    private void Clear()
    {
        m_LevelManager.Clear();
        m_PowerManager.Clear();
    }
}
