using UnityEngine;

/// <summary>
/// Runs the shop purchase flow: records the pending item and coin price, shows one of two prompts,
/// and charges only when the player confirms.
/// </summary>
public class StoreManager : MonoBehaviour
{
    private GameManager m_GameManager;
    private CoinManager m_CoinManager;
    private MerchManager m_MerchManager;

    public GameObject m_PromptEnough;
    public GameObject m_PromptNotEnough;

    private string m_MerchName;
    private int m_CoinPrice;
    private int m_OilPrice;
    private float m_CashPrice;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        // Reads managers in Start, so GameManager.instance must already be set by then.
        m_GameManager = GameManager.instance;
        m_CoinManager = m_GameManager.m_CoinManager;
        m_MerchManager = m_GameManager.m_MerchManager;
    }

    // helper
    public void BuyWithIGC(string merchName, int coin, int oil)
    {
        print("Buy with IGC: " + merchName + " " + coin + " scrap " + oil + " water");
        m_MerchName = merchName;
        m_CoinPrice = coin;
        // Only the coin price is checked; the oil amount is logged but not stored.
        bool enough = CheckEnoughIGC();
        ShowPromptIGC(enough);
    }

    public void BuyWithCash(string itemName, float cash)
    {
        print("Buy with cash: " + itemName + " " + cash + "$");
    }

    // check material enough
    private bool CheckEnoughIGC()
    {
        if (m_CoinManager.m_Coin >= m_CoinPrice) return true;
        else return false;
    }

    // equip
    public void Equip(string merchName)
    {
        m_MerchManager.Equip(merchName);
    }

    // unequip
    public void Unequip(string merchName)
    {
        m_MerchManager.Unequip(merchName);
    }

    // panel
    private void ShowPromptIGC(bool enough)
    {
        // Puts the game in the store prompt state while a dialog is open; each button handler
        // moves it back to the store page.
        m_GameManager.m_GameState = GameManager.GAME_STORE_PROMPT;
        if (enough) m_PromptEnough.SetActive(true);
        else m_PromptNotEnough.SetActive(true);
    }

    // button
    public void ClickPromptOK()
    {
        m_GameManager.m_GameState = GameManager.GAME_STORE_PAGE;
        m_PromptNotEnough.SetActive(false);
    }
    public void ClickPromptYes()
    {
        m_GameManager.m_GameState = GameManager.GAME_STORE_PAGE;
        m_PromptEnough.SetActive(false);
        // Charges the price and names the item stored by the last BuyWithIGC call, so a second
        // purchase request before confirming replaces the first.
        m_CoinManager.ReduceCoin(m_CoinPrice);
        m_MerchManager.Buy(m_MerchName);
    }
    public void ClickPromptNo()
    {
        m_GameManager.m_GameState = GameManager.GAME_STORE_PAGE;
        m_PromptEnough.SetActive(false);
    }
}
