using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh example scene in a temporary save folder, with the steps most tests share.
/// </summary>
public class TestScene : IDisposable
{
    public string m_SaveFolder;
    public ExampleHost m_Host;

    public TestScene(string saveFolder = null)
    {
        m_SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        UnityEngine.Random.InitState(7);
        m_Host = new ExampleHost(m_SaveFolder);
    }

    public GameManager Game
    {
        get { return m_Host.Game; }
    }

    public string Run(string commands)
    {
        string output = "";
        foreach (string line in commands.Split('\n'))
        {
            output = m_Host.Run(line);
        }
        return output;
    }

    public Transform Ball
    {
        get { return Game.m_PlayerController.m_Ball; }
    }

    public Button ButtonNamed(string name)
    {
        return m_Host.m_Scene.m_Buttons[name];
    }

    /// <summary>
    /// From the splash to a run, through the start clip's events.
    /// </summary>
    public void StartRun()
    {
        Run("event SplashScreenToMainPage\ntap Start\nevent PlaySFXThrow\nevent CallGameStart");
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.Frame(ExampleHost.FRAME_TIME);
        }
    }

    /// <summary>
    /// A robot of the RZManager's kind, placed as RZManager places it, at this offset from the
    /// ball.
    /// </summary>
    public RoboController PlaceRobo(int kind, float dx, float dy)
    {
        GameObject robo = UnityEngine.Object.Instantiate(Game.m_RZManager.m_RoboPrefabs[kind], Game.m_LevelManager.m_RoboZoneContainer);
        RoboController controller = robo.GetComponent<RoboController>();
        controller.Init(Ball.position.x + dx, Ball.position.y + dy, 1f);
        return controller;
    }

    /// <summary>
    /// A copy of the prefab in the level, at this offset from the ball.
    /// </summary>
    public GameObject Place(GameObject prefab, float dx, float dy)
    {
        GameObject go = UnityEngine.Object.Instantiate(prefab, Game.m_LevelManager.m_RoboZoneContainer);
        go.transform.position = Ball.position + new Vector3(dx, dy, 0f);
        return go;
    }

    public GameObject Find(string name)
    {
        return EngineHost.Objects.Find(go => go.name == name);
    }

    public void Dispose()
    {
        if (Directory.Exists(m_SaveFolder)) Directory.Delete(m_SaveFolder, true);
    }
}
