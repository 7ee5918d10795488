// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// JSON over public fields. A type without a parameterless constructor is still made.
    /// </summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            Dictionary<string, object> fields = new Dictionary<string, object>();
            foreach (FieldInfo field in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                fields[field.Name] = field.GetValue(obj);
            }
            return JsonSerializer.Serialize(fields);
        }

        public static T FromJson<T>(string json)
        {
            object obj = RuntimeHelpers.GetUninitializedObject(typeof(T));
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    JsonElement value;
                    if (document.RootElement.TryGetProperty(field.Name, out value))
                    {
                        field.SetValue(obj, value.Deserialize(field.FieldType));
                    }
                }
            }
            return (T)obj;
        }
    }
}
