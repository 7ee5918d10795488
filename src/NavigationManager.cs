/*
 * Switches between the game's screens by moving the player rig along x and toggling UI objects.
 * The main page sits at x 0, the workshop at 15, settings at 30, game over at 45 and credits at
 * 60. Each Open...Page call moves m_Rig there and passes the same offset to the three navigation
 * buttons. Inside the shop, the three tab methods show one tab object, hide the other two and
 * record the choice in m_Tab. SetGameOverImage picks the game over sprite from a cause code.
 */
using UnityEngine;
using TMPro;

public class NavigationManager : MonoBehaviour
{
    /// <summary>
    /// Holds one of the TAB_ constants. Start sets it to TAB_WORKSHOP, and only the Open...Tab
    /// methods change it afterwards.
    /// </summary>
    public int m_Tab;
    public const int TAB_WORKSHOP = 1;
    public const int TAB_BANK = 2;
    public const int TAB_CLOSET = 3;

    private GameManager m_GameManager;
    private PlayerController m_PlayerController;

    //Navigation
    public GameObject m_NavigationBar;
    public ButtonMain m_MainButton;
    public ButtonShop m_ShopButton;
    public ButtonSettings m_SettingsButton;

    //UI
    public GameObject m_MainPageUI;
    public GameObject m_BankTab;
    public GameObject m_WorkshopTab;
    public GameObject m_ClosetTab;

    public TextMeshPro m_ScoreText;
    public TextMeshPro m_HighScoreText;
    public TextMeshPro m_CoinCollectedText;

    //GAME OVER IMAGE
    public const int TYPE_ROBO_ZERO = -100;
    public const int TYPE_ROBO_ONE = 100;
    public const int TYPE_ROBO_ONE_SPECIAL = 101;
    public const int TYPE_ROBO_TWO = 200;
    public const int TYPE_ROBO_THREE = 300;
    public const int TYPE_ROBO_THREE_DRAGONFLY = 301;
    public const int TYPE_MANHOLE = 1000;
    public const int TYPE_BOUNDRY = 2000;

    /// <summary>
    /// The cause codes map to indices 0 through 7, so m_GameOverSprites needs at least eight
    /// entries, with TYPE_ROBO_ZERO using index 7.
    /// </summary>
    public SpriteRenderer m_GameOverImage;
    public Sprite[] m_GameOverSprites;


    //=================================
    // METHODS
    //=================================
    void Start()
    {
        // Reads the GameManager singleton, so it must exist before this component starts; until
        // then the page methods have no rig to move.
        m_GameManager = GameManager.instance;
        m_PlayerController = m_GameManager.m_PlayerController;

        m_Tab = TAB_WORKSHOP;
    }

    public void OpenBankTab()
    {
        m_BankTab.SetActive(true);
        m_WorkshopTab.SetActive(false);
        m_ClosetTab.SetActive(false);
        m_Tab = TAB_BANK;
    }

    public void OpenUpgradeTab()
    {
        m_BankTab.SetActive(false);
        m_WorkshopTab.SetActive(true);
        m_ClosetTab.SetActive(false);
        m_Tab = TAB_WORKSHOP;
    }

    public void OpenClosetTab()
    {
        m_BankTab.SetActive(false);
        m_WorkshopTab.SetActive(false);
        m_ClosetTab.SetActive(true);
        m_Tab = TAB_CLOSET;
    }

    public void OpenMainPage()
    {
        m_PlayerController.m_Rig.position = new Vector3(0, 0, 0);
        ChangeNavigationBarOffset(0);
        ShowMainPageUI();
    }

    public void OpenGameOverPage()
    {
        m_PlayerController.m_Rig.position = new Vector3(45, 0, 0);
        ChangeNavigationBarOffset(45);
        HideMainPageUI();
        // Of the page methods, only this one activates the main button object, and none of them
        // deactivates it.
        m_MainButton.gameObject.SetActive(true);
    
        // Numbers become text by concatenation with an empty string, so a score of 42 shows as
        // "42".
        m_ScoreText.text = m_GameManager.m_ScoreManager.m_Score + "";
        m_HighScoreText.text = m_GameManager.m_ScoreManager.m_BestScore + "";
        m_CoinCollectedText.text = m_GameManager.m_CoinManager.m_CoinCollected + "";
    }

    public void OpenWorkshopPage()
    {
        m_PlayerController.m_Rig.position = new Vector3(15, 0, 0);
        ChangeNavigationBarOffset(15);
        HideMainPageUI();
    }

    public void OpenSettingsPage()
    {
        m_PlayerController.m_Rig.position = new Vector3(30, 0, 0);
        ChangeNavigationBarOffset(30);
        HideMainPageUI();
    }

    /// <summary>
    /// The credit page moves the rig and the buttons but leaves the main page UI as it is.
    /// </summary>
    public void OpenCreditPage()
    {
        m_PlayerController.m_Rig.position = new Vector3(60, 0, 0);
        ChangeNavigationBarOffset(60);
    }

    public void HideNavigationBar()
    {
        m_NavigationBar.SetActive(false);
    }

    public void ShowNavigationBar()
    {
        m_NavigationBar.SetActive(true);
    }

    /// <summary>
    /// Each button stores the x offset of the current page; for example, OpenSettingsPage passes 30
    /// to match the rig at x 30.
    /// </summary>
    public void ChangeNavigationBarOffset(float offsetX)
    {
        m_MainButton.m_OffsetX = offsetX;
        m_ShopButton.m_OffsetX = offsetX;
        m_SettingsButton.m_OffsetX = offsetX;
    }

    public void HideMainPageUI()
    {
        m_MainPageUI.SetActive(false);
    }

    public void ShowMainPageUI()
    {
        m_MainPageUI.SetActive(true);
    }

    /// <summary>
    /// For example, TYPE_ROBO_THREE_DRAGONFLY (301) selects index 4. An unknown code leaves the
    /// current sprite unchanged and only logs.
    /// </summary>
    public void SetGameOverImage(int i)
    {
        switch(i)
        {
            case TYPE_ROBO_ZERO:
                m_GameOverImage.sprite = m_GameOverSprites[7];
                break;
            case TYPE_ROBO_ONE:
                m_GameOverImage.sprite = m_GameOverSprites[0];
                break;
            case TYPE_ROBO_ONE_SPECIAL:
                m_GameOverImage.sprite = m_GameOverSprites[1];
                break;
            case TYPE_ROBO_TWO:
                m_GameOverImage.sprite = m_GameOverSprites[2];
                break;
            case TYPE_ROBO_THREE:
                m_GameOverImage.sprite = m_GameOverSprites[3];
                break;
            case TYPE_ROBO_THREE_DRAGONFLY:
                m_GameOverImage.sprite = m_GameOverSprites[4];
                break;
            case TYPE_MANHOLE:
                m_GameOverImage.sprite = m_GameOverSprites[5];
                break;
            case TYPE_BOUNDRY:
                m_GameOverImage.sprite = m_GameOverSprites[6];
                break;
            default:
                print("ERROR: SetGameOverPageImage() hit default");
                break;
        }
    }
}
