using UnityEngine;

/// <summary>
///控制IOS和android不显示在真实设备上
/// </summary>
public class ControlShowByPlay : MonoBehaviour {
    public bool ios_Show;
    public bool android_Show = true;

	// Use this for initialization
	void Start () 
    {
        gameObject.SetActive(Application.platform == RuntimePlatform.IPhonePlayer ? ios_Show : android_Show);
	}
}
