using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class RankJobsTests
{
    readonly ITestOutputHelper output;
    public RankJobsTests(ITestOutputHelper o) { output = o; }
    void Exc(int n) { foreach (var e in Engine.Exceptions.Skip(n)) output.WriteLine("EXC: " + e.ToString().Split('\n').Take(8).Aggregate((a, b) => a + "\n" + b)); }
    void Try(string what, Action a) { try { a(); } catch (Exception e) { output.WriteLine(what + ": " + e.ToString().Split('\n').Take(8).Aggregate((x, y) => x + "\n" + y)); } }

    [Fact]
    public void Explore()
    {
        Scene.Load();
        Exc(0); int n = Engine.Exceptions.Count;
        var menu = Scene.Get<GameStrartController>();
        menu.infSetName.text = "jrank";
        menu.InputFieldEnterEvent();
        var q = GameDataController._instance.m_QualifyingController;
        output.WriteLine("lv " + q.curLv?.Name + " int " + q.curIntegral + " save " + PlayerPrfsTools.PlayData.m_CurQualifyingMsg.curIntegral);
        Try("start", menu.StartQualifying);
        for (int i = 0; i < 100 && !GameDataController.isGameStart; i++) Engine.Frame();
        Engine.Run(1f);
        Exc(n); n = Engine.Exceptions.Count;
        output.WriteLine("started " + GameDataController.isGameStart + " int " + q.curIntegral + " save " + PlayerPrfsTools.PlayData.m_CurQualifyingMsg.curIntegral);
        var mc = q.m_QualifyingMsgController;
        output.WriteLine("panel " + mc.gameObject.activeInHierarchy + " rows " + mc.tfContent.childCount);
        foreach (Transform t in mc.tfContent) output.WriteLine("  " + string.Join(" | ", Enumerable.Range(0, 4).Select(i => t.GetChild(i).GetComponent<Text>().text)));
        var ui = Scene.Get<UIController>();
        for (int y = 0; y < 80 && !Scene.Get<GameOverUIController>().gameObject.activeSelf; y++) { Try("ny", ui.OnClickNextYear); Engine.Frame(); }
        Engine.Run(3f);
        Exc(n); n = Engine.Exceptions.Count;
        output.WriteLine("year " + GameDataController.year + " over " + Scene.Get<GameOverUIController>().gameObject.activeSelf);
        foreach (Transform t in mc.tfContent) output.WriteLine("  " + string.Join(" | ", Enumerable.Range(0, 4).Select(i => t.GetChild(i).GetComponent<Text>().text)));
        var s = q.m_QualifyingSettlementController;
        output.WriteLine("settle " + s.gameObject.activeInHierarchy + " rows " + s.tfContent.childCount + " tp " + s.txTalentPoint.text + " int " + q.curIntegral + " save " + PlayerPrfsTools.PlayData.m_CurQualifyingMsg.curIntegral + " lv " + q.curLv.Name);
    }
}
