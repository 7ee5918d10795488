/*
 * Pulses this object's x and y scale between a minimum and a maximum, step by step each frame,
 * once StartExpand has set the bounds, speed, starting direction and number of pulses.
 */
using UnityEngine;
using TMPro;

public class TextController : MonoBehaviour
{
    [Header("Expand")]
    [Space(10)]
    private bool m_Expand = false;
    private float m_ExpMin;
    private float m_ExpMax;
    private float m_ExpSpeed;
    private bool m_ExpDirOut = true;
    /// <summary>
    /// Counts the half-pulses left: each turn at a bound takes one off, and reaching zero stops the
    /// pulsing; -1 never reaches zero, so it pulses on indefinitely.
    /// </summary>
    private int m_ExpToken = -1;

    // Update is called once per frame
    void Update()
    {
        if (m_Expand)
        {
            Expand();
        }
    }

    private void Expand()
    {
        if (m_ExpDirOut)
        {
            if (transform.localScale.x < m_ExpMax)
            {
                transform.localScale += new Vector3(m_ExpSpeed, m_ExpSpeed, 0) * Time.deltaTime;
            }
            else
            {
                m_ExpDirOut = false;
                m_ExpToken--;
                if (m_ExpToken == 0)
                    m_Expand = false;
            }
        }
        else
        {
            if (transform.localScale.x > m_ExpMin)
            {
                transform.localScale -= new Vector3(m_ExpSpeed, m_ExpSpeed, 0) * Time.deltaTime;
            }
            else
            {
                m_ExpDirOut = true;
                m_ExpToken--;
                if (m_ExpToken == 0)
                    m_Expand = false;
            }
        }
    }

    public void StartExpand(int n, float min, float max, float speed, bool outward)
    {
        m_Expand = true;
        // n = 2 gives 4 turns, e.g. outward: max, min, max, min, then stop.
        if (n <= 0)
            m_ExpToken = -1;
        else
            m_ExpToken = 2 * n;
        m_ExpMin = min;
        m_ExpMax = max;
        m_ExpSpeed = speed;
        m_ExpDirOut = outward;
    }

}
