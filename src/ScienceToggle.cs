/*
 * A toggle option that adds nothing to ToggleBase's behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScienceToggle : ToggleBase
{

}
