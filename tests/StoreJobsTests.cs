using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class StoreJobsTests
{
    readonly ITestOutputHelper output;
    public StoreJobsTests(ITestOutputHelper o) { output = o; }

    void Dump(int from = 0)
    {
        foreach (var e in Engine.Exceptions.Skip(from)) output.WriteLine("EXC: " + string.Join("\n", e.ToString().Split('\n').Take(6)));
    }

    [Fact]
    public void Explore()
    {
        Scene.Load();
        Dump();
        int n = Engine.Exceptions.Count;
        output.WriteLine("diamond rows " + GameDataController.StoreGoodsDiamond_Data.Count + " talent rows " + GameDataController.StoreGoodsTalent_Data.Count);
        var store = GameDataController._instance.m_StoreCtrl;
        output.WriteLine("store " + Engine.PathOf(store.transform) + " active " + store.gameObject.activeInHierarchy);
        try { store.ShowStore(); } catch (Exception e) { output.WriteLine("SHOW: " + e); }
        Engine.Run(0.5f);
        Dump(n); n = Engine.Exceptions.Count;
        try { store.ShowStoreDiamond(); } catch (Exception e) { output.WriteLine("SHOWD: " + e); }
        Engine.Run(0.5f);
        Dump(n); n = Engine.Exceptions.Count;
    }
}
