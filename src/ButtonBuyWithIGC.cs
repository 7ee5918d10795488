/*
 * Store button using the hold-then-release flow in GAME_STORE_PAGE. A release inside hands
 * m_MerchName, m_Coin and m_Oil to StoreManager.BuyWithIGC, which does the actual purchase. A
 * release outside only hides the hold image and eats the input.
 */
using UnityEngine;

public class ButtonBuyWithIGC : Button
{
    private GameManager m_GameManager;
    private InputManager m_InputManager;
    private StoreManager m_StoreManager;

    public GameObject m_HoldImage;

    [Header("Price")]
    [Space(10f)]
    public int m_Coin;
    /// <summary>
    /// Both prices are always sent together. An item priced in only one currency would have 0 in
    /// the other field, and StoreManager handles what that means.
    /// </summary>
    public int m_Oil;
    public string m_MerchName;

    private void Start()
    {
        m_GameManager = GameManager.instance;
        m_InputManager = m_GameManager.m_InputManager;
        m_StoreManager = m_GameManager.m_StoreManager;
    }

    private void LateUpdate()
    {
        if (m_GameManager.m_GameState != GameManager.GAME_STORE_PAGE)
            return;

        CheckFinger();

    }

    void CheckFinger()
    {
        switch (m_InputManager.m_State)
        {
            case InputManager.IS_HOLD:
                // A hold inside claims the press and shows the pressed image.
                if (CheckRect(m_InputManager.m_Finger))
                {
                    m_Mode = Button.MODE_HOLD;
                    m_HoldImage.SetActive(true);
                    EatInput();
                }
                break;

            case InputManager.IS_RELEASE:
                // Ignores releases unless this button owns the current hold.
                if (m_Mode == Button.MODE_HOLD)
                {
                    if (CheckRect(m_InputManager.m_Finger))
                    {
                        m_Mode = Button.MODE_IDLE;
                        m_HoldImage.SetActive(false);
                        // Called once, because the mode returns to idle just before it.
                        m_StoreManager.BuyWithIGC(m_MerchName, m_Coin, m_Oil);
                        EatInput();
                    }
                    else
                    {
                        m_Mode = Button.MODE_IDLE;
                        m_HoldImage.SetActive(false);
                        EatInput();
                    }
                }
                break;

            case InputManager.IS_NORMAL:
                break;

            // Prints an error for an unexpected input state.
            default:
                print("ERROR: CheckFinger() hit default");
                break;
        }
    }
}
