/*
 * Shows how many of three cinema visits remain each time the object is enabled. It opens the
 * cinema table only while GameDataController.movieTime is above zero, and otherwise shows an
 * event-ended hint.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
public class Payment_Recreation_Cinema : MonoBehaviour
{
    public GameObject objCinemaTable;
    public Text txMovieTime;

    private void OnEnable()
    {
        txMovieTime.text = "(" + GameDataController.movieTime + "/3)";
    }

    public void ShowCinema()//显示电影院
    {
        if (GameDataController.movieTime > 0)
        {
            objCinemaTable.SetActive(true);
        }
        else
        {
            GameHintController._instance.ShowOtherInformEventHint("电影院活动结束，期待您下次参与哦~", true);
            GameHintController._instance.ShowHintText();
        }
    }
}
