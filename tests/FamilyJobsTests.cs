using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class FamilyJobsTests
{
    readonly ITestOutputHelper output;
    public FamilyJobsTests(ITestOutputHelper o) { output = o; }

    void Exc(int n) { foreach (var e in Engine.Exceptions.Skip(n)) output.WriteLine("EXC: " + string.Join("\n", e.ToString().Split('\n').Take(8))); }

    [Fact]
    public void Explore()
    {
        Scene.Load();
        Scene.StartRun();
        output.WriteLine("started " + GameDataController.isGameStart + " year " + GameDataController.year);
        Exc(0);
        int n = Engine.Exceptions.Count;
        var ac = Scene.Get<AppointmentController>();
        var player = Scene.Get<Player>();
        output.WriteLine("content " + ac.tfPersonContent.childCount + " money " + player.money);
        foreach (Transform t in ac.tfPersonContent)
            output.WriteLine(t.name + " " + t.gameObject.activeSelf + " " + t.GetChild(0).GetComponent<UnityEngine.UI.Text>().text + " " + t.GetChild(1).GetComponent<UnityEngine.UI.Text>().text);
        ac.Cancel();
        var btn = ac.tfPersonContent.Cast<Transform>().First(t => t.gameObject.activeSelf);
        btn.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        output.WriteLine("assoc " + ac.objAssociateFrame.activeSelf + " " + ac.txName.text + " | " + ac.txCost.text);
        ac.Sure();
        output.WriteLine("after sure money " + player.money + " fav " + btn.GetChild(1).GetComponent<UnityEngine.UI.Text>().text);
        for (int i = 0; i < 12; i++) { btn.GetComponent<UnityEngine.UI.Button>().onClick.Invoke(); output.WriteLine(i + " fav " + btn.GetChild(1).GetComponent<UnityEngine.UI.Text>().text + " m " + ac.objMarryFrame.activeSelf + " r " + ac.objRejectFrame.activeSelf + " a " + ac.objAssociateFrame.activeSelf + " " + ac.txMarryHint.text + ac.txRejectHint.text); if (ac.objMarryFrame.activeSelf || ac.objRejectFrame.activeSelf) break; ac.Sure(); }
        output.WriteLine("marry " + ac.objMarryFrame.activeSelf + " " + ac.txMarryHint.text + " reject " + ac.objRejectFrame.activeSelf + " " + ac.txRejectHint.text);
        ac.Marry();
        output.WriteLine("fere " + player.fere?.name + " money " + player.money + " fav " + btn.GetChild(1).GetComponent<UnityEngine.UI.Text>().text + " rec " + player.GetPlayerRecord().Last());
        long m0 = player.money; int r0 = player.GetReputation();
        Scene.Get<UIController>().OnClickNextYear(); Engine.Run(1f);
        output.WriteLine("year " + GameDataController.year + " money " + m0 + "->" + player.money + " rep " + r0 + "->" + player.GetReputation() + " max " + player.item_MaxCount);
        Exc(n); n = Engine.Exceptions.Count;
        var house = player.paymentController.listPayment.OfType<Payment_DwellingHouse>().First();
        player.money = 2000000;
        output.WriteLine("houses " + player.paymentController.listPayment.OfType<Payment_DwellingHouse>().Count() + " init " + player.paymentController.GetType().GetField("tag_InitFinished", System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic).GetValue(player.paymentController) + " same " + (house == Scene.Get<UIController>().payment_DwellingHouse) + " all " + Engine.All<Payment_DwellingHouse>().Count());
        house.Pay("", 0); house.Pay();
        output.WriteLine("house " + player.knapsackController.dic_DwellingHouse.Count + " money " + player.money);
        var fere = Scene.Get<KnapsackShowFere>();
        output.WriteLine("fere panel active " + fere.gameObject.activeInHierarchy + " name " + fere.txFereName.text + " mc " + fere.txMakeClose.text);
        fere.gameObject.SetActive(true);
        output.WriteLine("fere panel active " + fere.gameObject.activeInHierarchy + " name " + fere.txFereName.text + " mc " + fere.txMakeClose.text + " | " + fere.txFereProperty.text);
        int seed = 1; while (true) { UnityEngine.Random.InitState(seed); if (UnityEngine.Random.Range(0f, 1f) < 0.27f) break; seed++; }
        output.WriteLine("seed " + seed); UnityEngine.Random.InitState(seed);
        for (int i = 0; i < 3 && !fere.tag_pregnancy; i++) { fere.MakeClose(); output.WriteLine("mc " + fere.txHint.text + " / " + fere.txMakeClose.text); }
        Scene.Get<UIController>().OnClickNextYear(); Engine.Run(1f);
        var scn = Scene.Get<SetChildName>();
        output.WriteLine("children " + player.m_ChildController.allChilds.Count + " setname " + scn.gameObject.activeSelf + " " + scn.txTitle.text + " hintobj " + GameHintController._instance.objSetChildName.name + " " + GameHintController._instance.objSetChildName.activeSelf);
        foreach (Transform t in scn.tfContent) output.WriteLine(" input " + t.GetComponent<UnityEngine.UI.InputField>().text + " " + t.GetChild(2).GetComponent<UnityEngine.UI.Text>().text);
        scn.AffirmName();
        var cc = player.m_ChildController;
        output.WriteLine("cc content " + cc.tfContent.childCount + " nochild " + cc.objNoChild.activeSelf);
        foreach (Transform t in cc.tfContent) { var ci = t.GetComponent<ChildItem_Pre>(); if (ci) output.WriteLine(" item " + ci.name_text.text + " " + ci.age.text + " " + ci.sex.text); var cm = t.GetComponent<ChildMsgItem_Pre>(); if (cm) output.WriteLine(" msg " + cm.txCharacter1.text + " " + cm.txGrowUpMoney.text + " " + cm.summary.text); }
        Exc(n);
    }
}
