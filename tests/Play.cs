using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the start, example/, with the lines a player types.
/// </summary>
static class Play
{
    /// <summary>
    /// The game's static fields as a new process first sets them.
    /// </summary>
    private static readonly (FieldInfo field, object value)[] firstValues = typeof(intro_video).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    public static string SettingFile => Path.Combine(Application.persistentDataPath, "Setting.json");

    /// <summary>
    /// A first run: no Setting.json yet.
    /// </summary>
    public static string Fresh(params string[] lines)
    {
        File.Delete(SettingFile);
        return Restart(lines);
    }

    /// <summary>
    /// Runs the program anew, keeping Setting.json, and types the lines.
    /// </summary>
    public static string Restart(params string[] lines)
    {
        Reset();
        Host.Start();
        return Type(lines);
    }

    /// <summary>
    /// What a new process has: no objects and the game's statics as first set.
    /// </summary>
    public static void Reset()
    {
        Player.Reset();
        foreach ((FieldInfo field, object value) in firstValues) field.SetValue(null, value);
    }

    /// <summary>
    /// Types the lines into the running game and returns what it printed.
    /// </summary>
    public static string Type(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Host.Run(new StringReader(string.Join("\n", lines)));
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// The last line that `show` printed for the object.
    /// </summary>
    public static string Line(string output, string name)
    {
        return output.Split('\n').Select(l => l.TrimEnd('\r')).Last(l => l == "  " + name || l.StartsWith("  " + name + ", "));
    }
}
