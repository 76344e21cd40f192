using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Local save: Save writes the public instance fields to a file under
/// Application.persistentDataPath, Load reads them back into the same object when the file exists.
/// </summary>
public class LocalDataBase<T>
{
    private string FilePath()
    {
        return Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json");
    }

    public virtual void Save()
    {
        JObject json = new JObject();
        foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            json[field.Name] = field.GetValue(this) == null ? JValue.CreateNull() : JToken.FromObject(field.GetValue(this));
        }
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath(), json.ToString(Formatting.Indented));
    }

    public virtual void Load()
    {
        if (!File.Exists(FilePath()))
        {
            return;
        }
        JObject json = JObject.Parse(File.ReadAllText(FilePath()));
        foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            JToken value;
            if (json.TryGetValue(field.Name, out value))
            {
                field.SetValue(this, value.ToObject(field.FieldType));
            }
        }
    }
}
