/*
 * Shows the saved player name and picks the identity sprite by the enum's int value, so
 * listIdentitySprite must follow Identity's order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 身份面板：显示玩家名字和开局身份的图片
/// </summary>
public class IdentityController : MonoBehaviour
{
    public Text txName;
    public Image imgIdentity;
    [Header("按身份顺序放图片：困难、正常、简单")]
    public List<Sprite> listIdentitySprite = new List<Sprite>();

    public void Init(Identity identity)
    {
        txName.text = PlayerPrfsTools.PlayData.name;
        imgIdentity.sprite = listIdentitySprite[(int)identity];
    }
}
