// Stand-in for the NGUI widgets the menus use: the values they show or hold. Nothing is drawn;
// a button press is NGUI's SendMessage of the handler's name to its target, which the host sends.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
}

public class UIPanelAlpha : MonoBehaviour
{
}
