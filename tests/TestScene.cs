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

    public void Dispose()
    {
        if (Directory.Exists(m_SaveFolder)) Directory.Delete(m_SaveFolder, true);
    }
}
