/*
 * Holds the player's single active power mode and applies or undoes each power's effects on the
 * PlayerController. StartPower and EndPower dispatch on the exact strings "Siren", "Vacuum" and
 * "Dragonfly". Each Start method sets m_PowerMode, switches the player's move mode and returns a
 * duration equal to its base time plus its power level. Other components poll m_PowerMode each
 * frame to react. Every Start, End and Clear call uses m_PlayerController, so they need Start to
 * have run first.
 */
using UnityEngine;

public class PowerManager : MonoBehaviour
{
    /// <summary>
    /// Values for m_PowerMode; POWER_NONE (0) means no power is active, and PZController only
    /// spawns a new pickup while it is 0.
    /// </summary>
    public const int POWER_NONE = 0;
    public const int POWER_SIREN = 1;
    public const int POWER_VACUUM = 2;
    public const int POWER_DRAGONFLY = 3;

    //public variables===================================
    public float m_SirenTimeBase;
    public float m_DragonflySpeedMultiplier;
    public float m_DragonflyTimeBase;
    public float m_VacuumTimeBase;
    //public  variables===================================

    //Power Conditions===================================
    public int m_PowerMode;
    public int m_SirenPowerLevel;
    public int m_VacuumPowerLevel;
    public int m_DragonflyPowerLevel;
    //Power Conditions===================================
    //Power Level Calculation
    private float m_SirenTime;
    private float m_VacuumTime;
    private float m_DragonflyTime;

    private PlayerController m_PlayerController;

    void Start()
    {
        m_PlayerController = GameManager.instance.m_PlayerController;
    }


    //CLEAR BUFF
    public void Clear()
    {
        m_PlayerController.m_Vacuum.SetActive(false);
        m_PowerMode = POWER_NONE;

        m_PlayerController.m_HitCollider.GetComponent<CircleCollider2D>().enabled = true;
        Animator boxAnimator = m_PlayerController.m_BoxAnimator;
        boxAnimator.transform.localScale = Vector3.one;
        boxAnimator.GetComponent<SpriteRenderer>().sortingLayerName = "Sprite";
    }

    public void EndPower(string powerType)
    {
        // Unknown names only print an error and change no state; matching is case-sensitive.
        switch (powerType)
        {
            case "Siren":
                EndSiren();
                break;
            case "Vacuum":
                EndVacuum();
                break;
            case "Dragonfly":
                EndDragonfly();
                break;
            default:
                print("ERROR: EndPower() unknow power mode");
                break;
        }
    }
    /// <summary>
    /// Returns the chosen power's duration, or -1 for an unknown name without changing any state.
    /// </summary>
    public float StartPower(string powerType)
    {
        switch (powerType)
        {
            case "Siren":
                return StartSiren();
            case "Vacuum":
                return StartVacuum();
            case "Dragonfly":
                return StartDragonfly();
            default:
                print("ERROR: StartPower() unknow power mode");
                return -1f;
        }
    }

    public float StartSiren()
    {
        m_PowerMode = POWER_SIREN;
        m_PlayerController.ChangeMoveMode(PlayerController.MOVE_MODE_MONSTER);
        // Siren widens the shadow collider to radius 8; EndSiren shrinks it back to 0.2.
        m_PlayerController.m_ShadowCollider.radius = 8f;

        //Level adjust
        SirenLevelAdjust();
        return m_SirenTime;
    }
    private void SirenLevelAdjust()
    {
        // Duration is base plus level, e.g. base 5 and level 2 give 7; the other two powers
        // compute theirs the same way.
        m_SirenTime = m_SirenTimeBase + m_SirenPowerLevel;
    }

    public void EndSiren()
    {
        m_PowerMode = POWER_NONE;
        m_PlayerController.ChangeMoveMode(PlayerController.MOVE_MODE_NORMAL);
        m_PlayerController.m_ShadowCollider.radius = 0.2f;
    }
    public float StartVacuum()
    {
        m_PlayerController.m_Vacuum.SetActive(true);
        m_PowerMode = POWER_VACUUM;
        m_PlayerController.ChangeMoveMode(PlayerController.MOVE_MODE_VACUUM);

        //Level adjust
        VacuumLevelAdjust();
        return m_VacuumTime;
    }
    private void VacuumLevelAdjust()
    {
        m_VacuumTime = m_VacuumTimeBase + m_VacuumPowerLevel;
    }

    public void EndVacuum()
    {
        m_PlayerController.m_Vacuum.SetActive(false);
        m_PowerMode = POWER_NONE;
        m_PlayerController.ChangeMoveMode(PlayerController.MOVE_MODE_NORMAL);
    }
    public float StartDragonfly()
    {
        m_PowerMode = POWER_DRAGONFLY;
        // The player's hit CircleCollider2D stays off for the whole flight; EndDragonfly and Clear
        // turn it back on.
        m_PlayerController.m_HitCollider.GetComponent<CircleCollider2D>().enabled = false;
        m_PlayerController.ChangeMoveMode(PlayerController.MOVE_MODE_BIRD);


        Animator boxAnimator = m_PlayerController.m_BoxAnimator;
        // Shrinks the box sprite to 70% and moves it to the "Fly" sorting layer; ending restores
        // scale 1 and the "Sprite" layer.
        boxAnimator.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        boxAnimator.GetComponent<SpriteRenderer>().sortingLayerName = "Fly";

        //Level adjust
        DragonflyLevelAdjust();
        return m_DragonflyTime;
    }
    private void DragonflyLevelAdjust()
    {
        m_DragonflyTime = m_DragonflyTimeBase + m_DragonflyPowerLevel;
    }

    public void EndDragonfly()
    {
        m_PowerMode = POWER_NONE;
        m_PlayerController.m_HitCollider.GetComponent<CircleCollider2D>().enabled = true;
        m_PlayerController.ChangeMoveMode(PlayerController.MOVE_MODE_NORMAL);

        Animator boxAnimator = m_PlayerController.m_BoxAnimator;
        boxAnimator.transform.localScale = Vector3.one;
        boxAnimator.GetComponent<SpriteRenderer>().sortingLayerName = "Sprite";

        // StartIFrame(1f) is called last, after the hit collider is enabled again.
        m_PlayerController.StartIFrame(1f);
    }
}
