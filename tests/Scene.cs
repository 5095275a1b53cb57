using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// A fresh run of the game for a test: the game's statics as at process start, an empty save folder,
/// and the scene the start builds, behind the signature check.
/// </summary>
public static class Scene
{
    public static string SaveFolder;

    /// <summary>Builds the scene with a new save and runs the loading until the menu shows.</summary>
    public static void Load(bool keepSave = false)
    {
        ResetStatics();
        if (!keepSave || SaveFolder == null)
            SaveFolder = Path.Combine(Path.GetTempPath(), "lifegame-tests", Guid.NewGuid().ToString("N"));
        Engine.Reset(SaveFolder);
        UnityEngine.Random.InitState(1);
        SceneBuilder.Build();
        // Tests begin behind the signature check, which always refuses here: it is taken out before
        // the first frame runs its Start.
        Engine.All<VerifySolvizoGame>().First().enabled = false;
        for (int i = 0; i < 400 && !MenuShown(); i++)
            Engine.Frame();
    }

    /// <summary>
    /// From the menu, a normal run started as the player does: the start button asks for a name first
    /// if none is saved; the cover animation's end event then enters the run (the first run types the
    /// intro first) and hides the menu.
    /// </summary>
    public static void StartRun()
    {
        GameStrartController menu = Get<GameStrartController>();
        if (PlayerPrfsTools.PlayData.name == string.Empty)
        {
            menu.StartNormalGame();
            menu.infSetName.text = "Player";
            menu.InputFieldEnterEvent();
        }
        menu.StartNormalGame();
        for (int i = 0; i < 2000 && (menu.gameObject.activeInHierarchy || !GameDataController.isGameStart); i++)
            Engine.Frame();
    }

    public static bool MenuShown()
    {
        GameStrartController menu = Engine.All<GameStrartController>().FirstOrDefault();
        return menu != null && menu.gameObject.activeInHierarchy && GameDataController.IndustryDatas.Count > 0
            && !Get<GameLoadingController>().objLoading.activeSelf;
    }

    public static T Get<T>() where T : Component
    {
        return Engine.All<T>().First();
    }

    /// <summary>The location stand-in, started once for the test process (on any free port) as the
    /// start starts it: every scene's lookup asks it. The game's client points at a port of its own,
    /// where a test's server stand-in listens or nothing does.</summary>
    [ModuleInitializer]
    internal static void StartLocationServer()
    {
        Program.Port = FreePort();
        LocationServerStandIn location = new LocationServerStandIn(0);
        location.Start();
        Program.LocationPort = location.Port;
    }

    /// <summary>No exception was raised.</summary>
    public static void NoFaults() => Assert.Empty(Engine.Exceptions);

    /// <summary>Runs frames until done, for at most three seconds of real time (replies come on another thread).</summary>
    public static void FrameUntil(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 3000)
        {
            Engine.Frame();
            Thread.Sleep(2);
        }
    }

    /// <summary>A port of 127.0.0.1 where nothing listens.</summary>
    public static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>The game's statics as the process started: taken before any test runs.</summary>
    static readonly List<(FieldInfo field, object value)> initial = new List<(FieldInfo, object)>();

    [ModuleInitializer]
    internal static void TakeInitialStatics()
    {
        foreach (Type type in typeof(Player).Assembly.GetTypes())
        {
            if (type.IsGenericTypeDefinition)
                continue;
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!field.IsLiteral && !field.IsInitOnly)
                    initial.Add((field, Copy(field.GetValue(null), new Dictionary<object, object>(ReferenceEqualityComparer.Instance))));
            }
        }
    }

    /// <summary>Every static field of the game's classes back to its value at process start.</summary>
    static void ResetStatics()
    {
        foreach ((FieldInfo field, object value) in initial)
            field.SetValue(null, Copy(value, new Dictionary<object, object>(ReferenceEqualityComparer.Instance)));
    }

    /// <summary>A deep copy; engine objects (scene objects) become null.</summary>
    static object Copy(object value, Dictionary<object, object> seen)
    {
        if (value == null || value is Object)
            return null;
        Type type = value.GetType();
        if (type.IsPrimitive || type.IsEnum || value is string || value is Delegate || value is Type)
            return value;
        if (seen.TryGetValue(value, out object done))
            return done;
        if (value is Array array)
        {
            Array arrayCopy = (Array)array.Clone();
            seen[value] = arrayCopy;
            for (int i = 0; i < array.Length; i++)
                arrayCopy.SetValue(Copy(array.GetValue(i), seen), i);
            return arrayCopy;
        }
        object copy = RuntimeHelpers.GetUninitializedObject(type);
        seen[value] = copy;
        for (Type t = type; t != null; t = t.BaseType)
            foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                field.SetValue(copy, Copy(field.GetValue(value), seen));
        return copy;
    }
}
