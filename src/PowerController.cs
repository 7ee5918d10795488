/*
 * Runs one power pickup from idle to expiry. Before pickup, the image bobs between m_MoveYMin and
 * m_MoveYMax, and the shadow scales with its height. When the player's "Hit Collider" touches it
 * during GAME_ON, it hides itself, asks PowerManager to start the power and takes the returned
 * duration as its countdown. It is then reparented to the level's current power container, counts
 * down only during GAME_ON, and ends the power and destroys itself at zero.
 */
using UnityEngine;

public class PowerController : MonoBehaviour
{
    PowerManager m_PowerManager;
    public string m_PowerType;
    bool m_Eaten;
    public float m_CountDownTimer;

    //Image
    [Header("Image")]
    [Space(10)]
    public float m_MoveYMin;
    public float m_MoveYMax;
    public float m_MoveSpeed;
    public Vector3 m_MoveDir;
    public Transform m_Image;

    //Shadow
    [Header("Shadow")]
    [Space(10)]
    public float m_ExpandMin;
    public float m_ExpandMax;
    public Transform m_Shadow;

    //============================================
    // METHODS
    //============================================
    public void Init(float x, float y)
    {
        transform.localPosition = new Vector3(x, y, 0);
    }

    void Start()
    {
        m_PowerManager = GameManager.instance.m_PowerManager;
        m_Eaten = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (GameManager.instance.m_GameState != GameManager.GAME_ON) return;
        if (other.name != "Hit Collider") return;

        Eaten();
        m_CountDownTimer = m_PowerManager.StartPower(m_PowerType);
        transform.parent = GameManager.instance.m_LevelManager.m_CurrentPowerContainer;
        GameManager.instance.m_PlayerController.PlayPoofAnimation();
    }

    private void Eaten()
    {
        GetComponent<Collider2D>().enabled = false;
        m_Image.gameObject.SetActive(false);
        m_Shadow.gameObject.SetActive(false);
        m_Eaten = true;
    }

    void Update()
    {
        if (!m_Eaten )
        {
            ImageMove();
            ShadowChange();
        }
        else if (GameManager.instance.m_GameState == GameManager.GAME_ON)
        {
            CountDown();
        }  
    }

    void CountDown()
    {
        m_CountDownTimer -= Time.deltaTime;
        if (m_CountDownTimer <= 0)
        {
            m_PowerManager.EndPower(m_PowerType);
            Destroy(gameObject);
        }
    }

    void ImageMove()
    {
        CheckMoveBorder();
        m_Image.Translate(m_MoveDir * m_MoveSpeed * Time.deltaTime);
    }

    void CheckMoveBorder()
    {
        // The check looks one step ahead, so the image reverses before it crosses a limit rather
        // than after.
        Vector3 dist = m_MoveDir * m_MoveSpeed * Time.deltaTime;
        Vector3 pos = (m_Image.localPosition + dist);
        float y = pos.y;
        
        if (y > m_MoveYMax || y < m_MoveYMin)
        {
            m_MoveDir = -m_MoveDir;
        }
    }

    void ShadowChange()
    {
        float imageHeight = m_MoveYMax - m_MoveYMin;
        float shadowLength = m_ExpandMax - m_ExpandMin;
        float y = m_Image.localPosition.y;

        // A linear map: with a y range of 0 to 1 and an expand range of 0.8 to 1.2, a y of 0.5
        // gives a scale of 1.0. Equal m_MoveYMin and m_MoveYMax would divide by zero.
        float p = (shadowLength / imageHeight) * (y - m_MoveYMin) + m_ExpandMin;
        m_Shadow.localScale = new Vector3(p, p, 0);
    }
}
