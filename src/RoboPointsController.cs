/*
 * Awards coins when a collider named "Pick Up Collider" enters this robot's trigger during play.
 * The amount comes from CoinManager.GetNP and may be doubled by a crit roll. The combo is
 * triggered, "+N" text fades out, and one coin per point is spawned toward the collider's parent.
 * Nothing is added to a total here directly. The trigger is disabled after one award.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class RoboPointsController : MonoBehaviour
{
    public TextMeshPro m_PointsText;
    public float m_FadeSpeed;
    public float m_ExpandRate;
    public float m_ExpandSpeed;
    public RoboController m_RoboController;
    private CoinManager m_CoinManager;
    public Transform m_CoinBag;
    public float m_TimeBetweenCoins;


    private void OnTriggerEnter2D(Collider2D other)
    {
        //Make sure only collider get hit
        if (GameManager.instance.m_GameState != GameManager.GAME_ON)
        {
            return;
        }
        if (other.name != "Pick Up Collider")
        {
            return;
        }

        //Add Points

        m_CoinManager = GameManager.instance.m_CoinManager;
        int points = m_CoinManager.GetNP();
        //Crit
        if (m_CoinManager.m_Crit)
        {
            // a is 1 to 100 because the integer upper bound is excluded, so a crit chance of 30
            // doubles the points on 30 of 100 rolls.
            int a = Random.Range(1, 101);
            if (a <= m_CoinManager.m_CritChance)
            {
                points *= 2;
            }
        }

        m_CoinManager.TriggerCombo();
        ShowPointsText(points);
        //Instan coins and send to Power Oil Bar

        StartCoroutine(GenerateCoins(other.transform.parent, points));

        //turn this collider off in order to avoid duplication counting
        GetComponent<CircleCollider2D>().enabled = false;
    }

    IEnumerator GenerateCoins(Transform magnet, int points)
    {
        for (int i = 0; i < points; i++)
        {
            yield return new WaitForSeconds(m_TimeBetweenCoins);
            // The prefab is fetched again for every coin, so one award may mix prefabs if
            // GetCoinPrefab varies.
            GameObject coinPrefab = m_CoinManager.GetCoinPrefab();
            GameObject coin = Instantiate(coinPrefab, m_CoinBag);
            CoinController cc = coin.GetComponent<CoinController>();
            cc.Init(m_CoinBag, magnet);
        }
    }
    private void ShowPointsText(int points)
    {
        m_PointsText.enabled = true;
        m_PointsText.text = "+" + points.ToString();
        StartCoroutine(TextFade());
    }

    IEnumerator TextFade()
    {
        // After a 0.3 s pause, alpha drops by m_FadeSpeed every 0.03 s: at speed 0.1 an opaque
        // text disappears in 10 steps, about 0.3 s.
        yield return new WaitForSeconds(0.3f);
        Color color = m_PointsText.color;
        while (color.a > 0f)
        {
            color.a -= m_FadeSpeed;
            m_PointsText.color = color;
            yield return new WaitForSeconds(0.03f);
        }
    }
}
