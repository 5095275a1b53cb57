/*
 * Shows the naming panel for newborns. SetWriteNameUI builds one input row per child with its
 * generated name and sex, titles the panel from the sex code string, and logs the birth in the
 * player's record. AffirmName refuses to close while any name is empty. It then copies the names
 * onto the children by index, asks ChildController to build their rows, and grants an achievement
 * for two newborns of different sex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetChildName : MonoBehaviour
{
    public GameObject preSetName;
    public Transform tfContent;
    /// <summary>
    /// Kept in the same order as curChilds so AffirmName can match fields to children by index.
    /// </summary>
    List<InputField> curInputField = new List<InputField>();
    List<Child> curChilds;
    public ChildController m_ChildController;

    public List<Button> btns = new List<Button>();

    public Text txTitle;
    public GameObject objChildRedPoint;
    public GameObject objKnapsackRedPoint;
    Player m_Player;
    public void SetWriteNameUI(List<Child> childs, string sexCombination, Player m_Player)
    {
        curChilds = childs;
        curInputField.Clear();
        txTitle.text= string.Format( LanguageController.GetText("tx_code_hasChild"), GetSexWords(sexCombination));
        foreach (Transform item in tfContent)
        {
            Destroy(item.gameObject);
        }
        foreach (var child in childs)
        {
            GameObject itemObj = Instantiate(preSetName, tfContent);
            InputField inputField = itemObj.transform.GetComponent<InputField>();
            inputField.text = child.name;
            // The third child transform of the prefab must hold the Text that shows the sex.
            itemObj.transform.GetChild(2).GetComponent<Text>().text = child.sex;
            curInputField.Add(inputField);
        }
        m_Player.addPlayerRecord(GameDataController.year + LanguageController.GetText("tx_code_hasChildRecord") + GetSexWords(sexCombination));
    }

    /// <summary>
    /// The mixed pairs "01" and "10" share one text key, so birth order does not matter. Any string
    /// not listed returns an empty title part.
    /// </summary>
    string GetSexWords(string sexCombination)
    {
        string words = string.Empty;
        switch (sexCombination)
        {
            case "0":
                words = LanguageController.GetText("tx_code_child_0");
                break;
            case "1":
                words = LanguageController.GetText("tx_code_child_1");
                break;
            case "00":
                words = LanguageController.GetText("tx_code_child_2");
                break;
            case "11":
                words = LanguageController.GetText("tx_code_child_3");
                break;
            case "01":
                words = LanguageController.GetText("tx_code_child_4");
                break;
            case "10":
                words = LanguageController.GetText("tx_code_child_4");
                break;
            default:
                break;
        }
        return words;
    }
    /// <summary>
    /// Stops at the first empty field, shows a hint and leaves the panel open.
    /// </summary>
    public void AffirmName()
    {
        for (int i = 0; i < curInputField.Count; i++)
        {
            if (curInputField[i].text == string.Empty)
            {
                GameHintController._instance.ShowOtherInformEventHint(LanguageController.GetText("tx_code_child_CallName"), false, true, false, HintType_Other.Common);
                GameHintController._instance.ShowHintText();
                return;
            }
        }

        gameObject.SetActive(false);
        for (int i = 0; i < curInputField.Count; i++)
        {
            curChilds[i].name = curInputField[i].text;
        }
        m_ChildController.SetUI();
        objChildRedPoint.SetActive(true);
        objKnapsackRedPoint.SetActive(true);



        // A game year above 70 marks the player as having had a child when old.
        if (GameDataController.year > 70)
        {
            m_ChildController.m_Player.tag_GetChildWhenOld = true;
        }

        // Two newborns whose sex strings differ trigger the SonAndDaughter achievement.
        if (curChilds.Count == 2)
        {
            if (curChilds[0].sex != curChilds[1].sex)
            {
                AchievementController.Instance.SonAndDaughter();
            }
        }
        GameHintController._instance.SetShowChildTab();
        GameHintController._instance.ShowHintText();
    }
}
