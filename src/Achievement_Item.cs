/*
 * Plain data holder for one achievement entry: its id, texts, display flag, sprite paths, loaded
 * sprites and UI references.
 */
using UnityEngine;
using UnityEngine.UI;
public class Achievement_Item  {

    public int ID;
    public string name;
    public string condition;
    public bool blShowCondition;
	public string strNormalSpritePath;
	public string strHighlightSpritePath;
    public Sprite normalSprite;
    public Sprite HightlightSprite;

    public Image imgIcon;
	public GameObject objBtn;
}
