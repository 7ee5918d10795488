using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the game data as JSON in one file in the persistent data folder.
/// </summary>
public class SaveLoadManager : MonoBehaviour
{
    private const string FILE_NAME = "GameData.json";

    public void Save(GameData data)
    {
        File.WriteAllText(GetPath(), JsonUtility.ToJson(data));
    }

    /// <summary>
    /// Returns null when nothing has been saved yet.
    /// </summary>
    public GameData Load()
    {
        string path = GetPath();
        if (!File.Exists(path)) return null;

        return JsonUtility.FromJson<GameData>(File.ReadAllText(path));
    }

    private string GetPath()
    {
        return Path.Combine(Application.persistentDataPath, FILE_NAME);
    }
}
