/*
 * Each test instance copies the repository's Assets folder into a new temporary root and points
 * Application's data and persistent paths there. It then clears the static singletons by
 * reflection, so no state carries over between tests, and Dispose deletes the root. These paths,
 * the singletons and Console.Out are shared by the whole process, so the assembly attribute below
 * turns off parallel test runs.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test a fresh scene and its own copy of the project's Assets and save folder.
/// </summary>
public abstract class EngineTest : IDisposable
{
    /// <summary>
    /// The GUID keeps each test's root distinct; Copy creates it and Dispose deletes it with
    /// everything inside.
    /// </summary>
    protected readonly string mRoot = Path.Combine(Path.GetTempPath(), "rcat-test-" + Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        // Climbs parent folders from the test binaries until one holds Assets; if none does,
        // GetDirectoryName ends at null and Path.Combine throws.
        string repo = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(repo, "Assets"))) repo = Path.GetDirectoryName(repo);
        Copy(Path.Combine(repo, "Assets"), Path.Combine(mRoot, "Assets"));
        Application.dataPath = Path.Combine(mRoot, "Assets");
        Application.persistentDataPath = Path.Combine(mRoot, "Persistent");
        PlayerLoop.Reset();
        // Clears the static mInstance field of RCPlayerData, of each type deriving directly from
        // SingletonNoMono<>, and of PurchaseManager, so no instance from an earlier test is
        // reused; a type two levels below SingletonNoMono<> is not reached by this loop.
        typeof(RCPlayerData).GetField("mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        foreach (Type type in typeof(RCPlayerData).Assembly.GetTypes())
            if (type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(SingletonNoMono<>))
                type.BaseType.GetField("mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        typeof(PurchaseManager).GetField("mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    /// <summary>Runs action and returns what it logged.</summary>
    protected static string Logged(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        // finally restores the previous writer even when action throws, so later output still
        // reaches the console.
        try { action(); }
        finally { Console.SetOut(old); }
        return log.ToString();
    }

    public void Dispose()
    {
        PlayerLoop.Reset();
        Directory.Delete(mRoot, true);
    }

    protected static T Get<T>(object target, string field)
    {
        // Finds instance fields of any visibility on the runtime type, but not a private field
        // declared on a base class; an unknown name makes GetField return null, so GetValue
        // throws.
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    private static void Copy(string from, string to)
    {
        // Recursive copy: the files of each folder first, then each subfolder under the same name.
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (string dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }
}
