using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part and no more. Starts the game-server and location stand-ins, builds
/// the scene with the signature check, runs the frame loop, and stands in for the player: each line
/// on standard input is "Type.Method [args]", called on the scene's instance of that game class as
/// a button would call it; then the loop runs on a little and the texts that changed are printed.
/// </summary>
public static class Program
{
    public static int Port = 7310;
    public static int LocationPort = 7311;

    static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();

    public static int Main(string[] args)
    {
        string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LifeGame");
        Engine.Reset(dataPath);
        using (GameServerStandIn server = new GameServerStandIn(Port))
        using (LocationServerStandIn location = new LocationServerStandIn(LocationPort))
        {
            server.Start();
            location.Start();
            SceneBuilder.Build();
            BlockingCollection<string> input = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                    input.Add(line);
                input.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();
            Engine.Run(1f);
            PrintScreen();
            while (!Engine.QuitRequested && !input.IsCompleted)
            {
                if (input.TryTake(out string line, 20))
                {
                    Click(line);
                    Engine.Run(1f);
                    PrintScreen();
                }
                else
                    Engine.Frame();
            }
        }
        return 0;
    }

    /// <summary>Calls "Type.Method [args]" on the scene's instance of that game class.</summary>
    public static void Click(string line)
    {
        string[] parts = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
            return;
        int dot = parts[0].LastIndexOf('.');
        Type type = dot < 0 ? null : typeof(Player).Assembly.GetType(parts[0].Substring(0, dot));
        MethodInfo method = type?.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == parts[0].Substring(dot + 1) && m.GetParameters().Length == parts.Length - 1);
        if (method == null)
        {
            Console.WriteLine("no such method: " + parts[0]);
            return;
        }
        object target = method.IsStatic ? null : Engine.All<Component>().Where(type.IsInstanceOfType)
            .OrderByDescending(c => c.gameObject.activeInHierarchy).FirstOrDefault();
        if (!method.IsStatic && target == null)
        {
            Console.WriteLine("not in the scene: " + type.Name);
            return;
        }
        ParameterInfo[] ps = method.GetParameters();
        object[] values = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
        {
            Type t = ps[i].ParameterType;
            values[i] = t.IsEnum ? Enum.Parse(t, parts[i + 1]) : Convert.ChangeType(parts[i + 1], t);
        }
        try
        {
            method.Invoke(target, values);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException);
        }
    }

    /// <summary>Prints the active texts that changed since the last time: the screen.</summary>
    public static void PrintScreen()
    {
        foreach (Text text in Engine.All<Text>())
        {
            if (text == null || !text.gameObject.activeInHierarchy || !text.enabled)
                continue;
            if (shown.TryGetValue(text, out string before) && before == text.text)
                continue;
            shown[text] = text.text;
            if (!string.IsNullOrEmpty(text.text) || before != null)
                Console.WriteLine(Engine.PathOf(text.transform) + ": " + text.text);
        }
    }
}
