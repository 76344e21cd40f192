// The host's part: points the engine stand-in at the project's Assets, adds the start components
// named on the command line with their public fields (Name=value), opens pages and jumps to game
// states named there, runs frames (--seconds N at that point of the list, and 3 seconds after it),
// then takes `click <path>`, `wait <seconds>`, `look [path]`, and the editor's `call <method>` and
// `view <id>` from standard input, and quits at its end.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    private static Component current;

    public static void Main(string[] args)
    {
        string root = Directory.GetCurrentDirectory();
        while (!Directory.Exists(Path.Combine(root, "Assets")) && Path.GetDirectoryName(root) != null)
            root = Path.GetDirectoryName(root);
        Application.dataPath = Path.Combine(root, "Assets");
        Application.persistentDataPath = Path.Combine(root, "PersistentData");
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;

        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--seconds") PlayerLoop.Run(float.Parse(args[++i], CultureInfo.InvariantCulture));
            else if (args[i].Contains("=")) SetField(current, args[i]);
            else current = Start(args[i]);
        }
        PlayerLoop.Run(3f);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                case "click": Click(arg); break;
                case "wait": PlayerLoop.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "look": Look(arg); break;
                case "call": Call(arg); break;
                case "view": View(int.Parse(arg)); break;
                case "": break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        PlayerLoop.Quit();
    }

    private static Component Start(string typeName)
    {
        Type type = typeof(ShowEditor).Assembly.GetType(typeName);
        if (type == null) throw new ArgumentException("No start component " + typeName);
        if (!typeof(UIBoxBase).IsAssignableFrom(type) && !typeof(GameState).IsAssignableFrom(type)) return new GameObject(typeName).AddComponent(type);

        // A game state is jumped to, and a page opens through the current game state, as the rest
        // of the game does it, once the game has started.
        if (GameStateManager.Instance.pCurrentGS == null) PlayerLoop.Step(1f / 30f);
        if (typeof(GameState).IsAssignableFrom(type))
        {
            ((GameState)Activator.CreateInstance(type)).JumpGS();
            return null;
        }
        MethodInfo create = typeof(GameState).GetMethod("CreateAndGetUIPage").MakeGenericMethod(type);
        UIBoxBase page = (UIBoxBase)create.Invoke(GameStateManager.Instance.pCurrentGS, new object[] { null, null });
        page.Show();
        return page;
    }

    private static void SetField(Component target, string pair)
    {
        string[] kv = pair.Split(new[] { '=' }, 2);
        FieldInfo field = target.GetType().GetField(kv[0]);
        object value;
        if (field.FieldType.IsEnum) value = Enum.Parse(field.FieldType, kv[1]);
        else if (field.FieldType == typeof(Vector2))
        {
            string[] xy = kv[1].Split(',');
            value = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
        }
        else value = Convert.ChangeType(kv[1], field.FieldType, CultureInfo.InvariantCulture);
        field.SetValue(target, value);
    }

    /// <summary>
    /// An inspector action: a public method without arguments of the last start component.
    /// </summary>
    private static void Call(string method)
    {
        MethodInfo action = current == null ? null : current.GetType().GetMethod(method, Type.EmptyTypes);
        if (action == null)
        {
            Console.WriteLine("nothing to call: " + method);
            return;
        }
        try
        {
            action.Invoke(current, null);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException);
        }
        PlayerLoop.Run(0.1f);
    }

    /// <summary>
    /// The editor's chain viewer: draws the stored chain id with its layouts under a new object.
    /// </summary>
    private static void View(int id)
    {
        UnitMMThirdDes chain;
        if (!TCEditorData.LoadJson_MMThirdData().TryGetValue(id, out chain))
        {
            Console.WriteLine("no stored chain " + id);
            return;
        }
        new GameObject("Chain" + id).AddComponent<DrawEditorManager>().SetInfo(chain, TCEditorData.LoadJson_MMSecondData());
        PlayerLoop.Run(0.1f);
    }

    private static void Click(string path)
    {
        GameObject go = GameObject.Find(path);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null)
        {
            Console.WriteLine("nothing to click at " + path);
            return;
        }
        button.onClick.Invoke();
        PlayerLoop.Run(0.1f);
    }

    private static void Look(string path)
    {
        if (path.Length == 0)
        {
            foreach (GameObject go in PlayerLoop.Roots) Print(go.transform, 0);
            return;
        }
        GameObject found = GameObject.Find(path);
        if (found == null) Console.WriteLine("nothing active at " + path);
        else Print(found.transform, 0);
    }

    private static void Print(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf) return;
        string line = new string(' ', depth * 2) + t.gameObject.name;
        Text text = t.GetComponent<Text>();
        if (text != null && text.text.Length > 0) line += " \"" + text.text + "\"";
        Image image = t.GetComponent<Image>();
        if (image != null && image.sprite != null) line += " [" + image.sprite.name + "]";
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1);
    }
}
