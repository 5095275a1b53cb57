/*
 * Sends the Escape key and the exit button to SDkManager's exit call, and hides exitGame_Obj with
 * a close sound.
 */
using UnityEngine;

public class ExitGameManager : MonoBehaviour {

	public GameObject exitGame_Obj;

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnExitGame();      
        }   

    }

    private void OnExitGame() { 
        SDkManager.Instance.OnExitGame();
    } 

    public void OnClickExit()
    {
        SDkManager.Instance.OnExitGame();
    } 

    public void OnClickClose()
    {
        GameSoundController._instance.PlayOnClickButtonCloseSound();
        exitGame_Obj.SetActive(false);
    }
}
