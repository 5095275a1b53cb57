using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class RunJobsExplore
{
    readonly ITestOutputHelper output;
    public RunJobsExplore(ITestOutputHelper o) { output = o; }
    void Exc(int n) { foreach (var e in Engine.Exceptions.Skip(n)) output.WriteLine("EXC: " + e.ToString().Split('\n').Take(7).Aggregate((a, b) => a + "\n" + b)); }
    void Try(string what, Action a) { try { a(); } catch (Exception e) { output.WriteLine(what + ": " + e.ToString().Split('\n').Take(7).Aggregate((x, y) => x + "\n" + y)); } }

    [Fact]
    public void GameOver()
    {
        Scene.Load();
        PlayerPrefs.SetInt("IsFirst_Record", 1);
        Scene.StartRun();
        int n = Engine.Exceptions.Count;
        var ui = Scene.Get<UIController>();
        var player = Scene.Get<Player>();
        LocationByIP.currentLocation = "x";
        GameDataController.year = player.year_Max - 1;
        Try("ny", ui.OnClickNextYear); Engine.Run(0.5f);
        Try("ny", ui.OnClickNextYear); Engine.Frame();
        output.WriteLine("retire panel " + ui.beforeGameOver_UI.activeSelf + " ad " + ui.btn_RetiredAD.gameObject.activeSelf + " delay " + ui.btn_DelayRetired.gameObject.activeSelf);
        Try("ny", ui.OnClickNextYear); Engine.Frame();
        var go = Scene.Get<GameOverUIController>();
        output.WriteLine("gameover " + go.gameObject.activeSelf);
        Engine.Run(60f);
        output.WriteLine("rec " + go.record_UI.text + " | eval " + go.evaluation_UI.text + " ok " + go.Ok_Button.activeSelf);
        output.WriteLine("points " + PlayerPrfsTools.PlayData.sciencePoint + " rank " + PlayerPrefs.GetString("RanklistData"));
        Exc(n); n = Engine.Exceptions.Count;
        Try("reset", go.ResetData); Engine.Run(2f);
        var menu = Scene.Get<GameStrartController>();
        output.WriteLine("menu " + menu.gameObject.activeInHierarchy + " start " + GameDataController.isGameStart);
        Exc(n); n = Engine.Exceptions.Count;
        Try("run2", Scene.StartRun); Engine.Frame();
        output.WriteLine("run2 " + GameDataController.isGameStart + " money " + ui.money_UI.text + " y " + ui.yera_UI.text + "/" + ui.maxYera_UI.text + " menu " + menu.gameObject.activeInHierarchy);
        Exc(n); n = Engine.Exceptions.Count;
    }
}
