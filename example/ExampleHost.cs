/*
 * Drives the example scene from text commands, one command per call to Run. Run splits the line
 * into words and hands each command to a handler, which steps the engine through EngineHost in
 * fixed frames and then reports back. The report always ends with the status line built by Status.
 * Touches, taps and key presses each use at least one frame, so the status that follows already
 * shows that input handled. Tap turns a button's world rect into screen pixels, and SendEvent
 * pushes animation events by method name. Status and Show read manager fields from the GameManager
 * that ExampleScene built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;

/// <summary>
/// Does the host's part for the example scene: runs frames, feeds touches, keys and animation
/// events, and prints what the scripts hold. Each command is followed by one status line.
/// </summary>
public class ExampleHost
{
    /// <summary>
    /// Wait, Touch and key presses all step the engine by this much per frame.
    /// </summary>
    public const float FRAME_TIME = 1f / 60f;

    /// <summary>
    /// The animation states whose clips carry events: an event comes from the clip that plays.
    /// </summary>
    private static readonly HashSet<string> EVENT_STATES = new HashSet<string> { "Splash", "Start", "Hit", "Hit Left", "Hit Right", "Suck In" };

    /// <summary>
    /// Tap, SendEvent and Show read the buttons and the rig from this scene.
    /// </summary>
    public ExampleScene m_Scene;

    public ExampleHost(string saveFolder)
    {
        // ExampleScene points Application.persistentDataPath at this folder, so the folder is
        // created before the scene is built.
        Directory.CreateDirectory(saveFolder);
        m_Scene = new ExampleScene(saveFolder);
        // One frame right after building lets the scene's components run once before the first
        // command.
        EngineHost.Frame(FRAME_TIME);
    }

    public GameManager Game
    {
        get { return m_Scene.m_GameManager; }
    }

    /// <summary>
    /// Runs one command line and returns what it prints, ending with the status line.
    /// </summary>
    public string Run(string line)
    {
        // A blank or empty line gives just the status, with no frame run.
        List<string> words = Split(line);
        if (words.Count == 0)
        {
            return Status();
        }
        // Commands that need a third word read words[2] directly rather than through this
        // fallback.
        string arg = words.Count > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait":
                Wait(Number(arg));
                break;
            case "seed":
                // The parsed number is cast to int, so "seed 3.7" seeds with 3.
                UnityEngine.Random.InitState((int)Number(arg));
                break;
            case "tap":
                // An unknown button name returns before any frame is run.
                if (!Tap(arg)) return "no button named " + arg + "\n" + Status();
                break;
            case "touch":
                // Coordinates are screen pixels, with the same origin Tap uses.
                Touch(Number(arg), Number(words[2]), TouchPhase.Began);
                break;
            case "move":
                Touch(Number(arg), Number(words[2]), TouchPhase.Moved);
                break;
            case "lift":
                Touch(Number(arg), Number(words[2]), TouchPhase.Ended);
                break;
            case "key":
                // The key name must be a KeyCode member name; one frame follows so the press is
                // seen.
                EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
                EngineHost.Frame(FRAME_TIME);
                break;
            case "event":
                // A third word, if given, picks the target objects by name instead of by animator
                // state.
                return "event " + arg + " sent to " + SendEvent(arg, words.Count > 2 ? words[2] : null) + " object(s)\n" + Status();
            case "show":
                // Show's text ends with a newline, so the status goes on its own line.
                return Show() + Status();
            default:
                return "unknown command " + words[0] + "\n" + Status();
        }
        return Status();
    }

    private static List<string> Split(string line)
    {
        List<string> words = new List<string>();
        // Splitting on quote marks leaves the quoted text at odd indices. For example, tap "Buy
        // Vacuum 0" gives parts "tap ", "Buy Vacuum 0" and "", which yield the words tap and Buy
        // Vacuum 0.
        string[] parts = line.Trim().Split('"');
        for (int i = 0; i < parts.Length; i++)
        {
            if (i % 2 == 1)
            {
                words.Add(parts[i]);
            }
            else
            {
                // Unquoted text splits on spaces, and runs of spaces produce no empty words.
                words.AddRange(parts[i].Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
        }
        return words;
    }

    private static float Number(string text)
    {
        // The invariant culture makes '.' the decimal point whatever the machine locale is; text
        // that is not a number throws.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    public void Wait(float seconds)
    {
        // The time is rounded to whole frames: 0.5 s gives 30 frames, and 0.005 s gives 0.3, which
        // rounds to 0, so no frame runs.
        int frames = (int)Math.Round(seconds / FRAME_TIME);
        for (int i = 0; i < frames; i++)
        {
            EngineHost.Frame(FRAME_TIME);
        }
    }

    public void Touch(float x, float y, TouchPhase phase)
    {
        // The touch is set first, so the one frame that follows consumes it.
        EngineHost.SetTouch(new Vector2(x, y), phase);
        EngineHost.Frame(FRAME_TIME);
    }

    /// <summary>
    /// A touch begins over the button's rect centre in one frame and ends there in the next. A
    /// button riding on the rig is seen where it sits on the screen; another one through its
    /// offsets.
    /// </summary>
    public bool Tap(string name)
    {
        Button button;
        if (!m_Scene.m_Buttons.TryGetValue(name, out button))
        {
            return false;
        }
        // Two passes: the touch begins in one frame and ends in the next, at the same place.
        for (int phase = 0; phase < 2; phase++)
        {
            // The centre is worked out again in each pass, so the Ended touch follows the button
            // if the Began frame moved it.
            Vector3 centre = button.m_Anchor.position + new Vector3(button.m_Width / 2f, button.m_Height / 2f, 0f);
            Vector3 view = new Vector3(button.m_OffsetX, button.m_OffsetY, 0f);
            if (IsOnRig(button.m_Anchor))
            {
                // For a rig button the rig's position is the view centre, and the button's offsets
                // are not used.
                view = m_Scene.m_Rig.position;
            }
            // World units become pixels at 100 per unit, measured from the screen centre. The
            // Start button's rect runs from (-1.5, -2) and is 3 by 1.5, so its centre is (0,
            // -1.25); with view (0, 0) the touch lands at width/2 and height/2 - 125.
            float x = (centre.x - view.x) * 100f + Screen.width / 2f;
            float y = (centre.y - view.y) * 100f + Screen.height / 2f;
            Touch(x, y, phase == 0 ? TouchPhase.Began : TouchPhase.Ended);
        }
        return true;
    }

    private bool IsOnRig(Transform transform)
    {
        // The walk starts at the transform itself, so the rig counts as on the rig.
        for (Transform t = transform; t != null; t = t.parent)
        {
            if (t == m_Scene.m_Rig) return true;
        }
        return false;
    }

    /// <summary>
    /// Sends the animation event to the active objects whose Animator plays a clip with events,
    /// or to the active objects named so; returns how many got it.
    /// </summary>
    public int SendEvent(string eventName, string objectName)
    {
        int count = 0;
        foreach (GameObject go in EngineHost.Objects)
        {
            Animator animator = go.GetComponent<Animator>();
            // Objects that are inactive or have no Animator are skipped, even when named.
            if (!go.activeInHierarchy || animator == null) continue;
            // Without a name, only objects whose current state is in EVENT_STATES qualify. With a
            // name, the state is not checked.
            if (objectName == null ? !EVENT_STATES.Contains(animator.currentState) : go.name != objectName) continue;
            // Only objects with a component that declares the method are counted, so the returned
            // number matches the objects that can receive the event.
            if (!HasMethod(go, eventName)) continue;
            go.SendMessage(eventName);
            count++;
        }
        return count;
    }

    private static bool HasMethod(GameObject go, string methodName)
    {
        foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
        {
            // The lookup finds instance methods of that name whether they are public or not.
            if (behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null) return true;
        }
        return false;
    }

    public string Status()
    {
        GameManager gm = Game;
        NavigationManager nav = gm.m_NavigationManager;
        string prompt = "none";
        if (gm.m_StoreManager.m_PromptEnough.activeSelf) prompt = "Enough";
        // If both prompts are active, NotEnough is reported, because it is checked second.
        if (gm.m_StoreManager.m_PromptNotEnough.activeSelf) prompt = "NotEnough";
        // An image with no sprite prints as "-"; otherwise the sprite's name is printed.
        Sprite gameOver = nav.m_GameOverImage.sprite;
        return string.Format(CultureInfo.InvariantCulture,
            "state {0} | score {1} best {2} | hp {3:0.0} | coins {4} (+{5}) | oil {6} | feathers {7} | power {8} | dash {9} | move {10} | ball x {11:0.00} | costume {12} | tab {13} | prompt {14} | gameover {15}",
            gm.m_GameState, gm.m_ScoreManager.m_Score, gm.m_ScoreManager.m_BestScore, gm.m_HPManager.m_HP,
            gm.m_CoinManager.m_Coin, gm.m_CoinManager.m_CoinCollected, gm.m_OilManager.m_Oil,
            gm.m_ExtraLifeManager.m_GoldenFeatherCount, gm.m_PowerManager.m_PowerMode,
            gm.m_StartDashManager.m_DashMode ? "on" : "off", gm.m_PlayerController.m_MoveMode,
            gm.m_PlayerController.m_Ball.position.x, gm.m_PlayerController.m_CostumeID, nav.m_Tab, prompt,
            gameOver == null ? "-" : gameOver.name);
    }

    /// <summary>
    /// The shop, settings and achievement figures, and the buttons that are active now.
    /// </summary>
    public string Show()
    {
        GameManager gm = Game;
        StringBuilder text = new StringBuilder();
        text.Append("merch:");
        foreach (Merch merch in gm.m_MerchManager.m_MerchList)
        {
            // Merch is listed in MerchList order: workshop first, then closet.
            text.Append(" " + merch.m_MerchName + " " + merch.m_Status);
        }
        PowerManager power = gm.m_PowerManager;
        text.Append(" | power levels: siren " + power.m_SirenPowerLevel + " vacuum " + power.m_VacuumPowerLevel + " dragonfly " + power.m_DragonflyPowerLevel);
        // The scene moved the Scroll button's anchor onto the scrolling list, so list y is the
        // list's local y.
        ButtonScroll scroll = (ButtonScroll)m_Scene.m_Buttons["Scroll"];
        text.AppendLine(" | list y " + scroll.m_Anchor.localPosition.y.ToString("0.00", CultureInfo.InvariantCulture));

        AudioMixerManager audio = gm.m_AudioMixerManager;
        float sfx, bgm;
        // When the mixer has no value for the parameter, the text "unset" is printed instead.
        string sfxMixer = audio.m_MainMixer.GetFloat("SFXVolume", out sfx) ? sfx.ToString(CultureInfo.InvariantCulture) : "unset";
        string bgmMixer = audio.m_MainMixer.GetFloat("BGMVolume", out bgm) ? bgm.ToString(CultureInfo.InvariantCulture) : "unset";
        // The dot counts give how many of each channel's four dots are shown.
        text.AppendLine("settings: sfx level " + audio.m_SFXVolumeLevel + " dots " + Shown(gm.m_SettingManager.m_SFXDots) + " mixer " + sfxMixer
            + " | bgm level " + audio.m_BGMVolumeLevel + " dots " + Shown(gm.m_SettingManager.m_BGMDots) + " mixer " + bgmMixer);

        AchievementManager a = gm.m_AchievementManager;
        text.AppendLine("achievements: total score " + a.m_TotalScore + " total red " + a.m_TotalRed + " matches " + a.m_NumOfMatches
            + " tree hits " + a.m_NumOfTreeHits + " money spent " + a.m_MoneySpent + " hp deaths " + a.m_NumOfHPDeath);

        text.Append("buttons:");
        foreach (KeyValuePair<string, Button> pair in m_Scene.m_Buttons)
        {
            // activeInHierarchy leaves out buttons whose page, tab or prompt is hidden.
            if (pair.Value.gameObject.activeInHierarchy) text.Append(" [" + pair.Key + "]");
        }
        text.AppendLine();
        return text.ToString();
    }

    private static int Shown(GameObject[] objects)
    {
        int count = 0;
        foreach (GameObject go in objects)
        {
            // activeSelf counts a dot even while its settings page is hidden.
            if (go.activeSelf) count++;
        }
        return count;
    }
}
