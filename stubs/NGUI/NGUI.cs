// Stand-in for NGUI: the widgets the game reads and writes, and the button wiring its scenes use.
// Nothing is drawn; a click or press on a widget arrives as the OnClick or OnPress message, as NGUI's UICamera sends them.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

// tweens its widget's colour while enabled; there is no colour to tween here
public class TweenColor : MonoBehaviour
{
}

// a click checks the box and unchecks the other boxes under the same parent, as NGUI's radio buttons do
public class UICheckbox : MonoBehaviour
{
	public bool isChecked;

	void OnClick ()
	{
		if (transform.parent != null)
			foreach (UICheckbox other in transform.parent.gameObject.GetComponentsInChildren<UICheckbox>())
				other.isChecked = false;
		isChecked = true;
	}
}

// sends its function name, with the widget as argument, to its target (or its own object) on a click, press or release
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnPress,
		OnRelease
	}

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnClick ()
	{
		if (trigger == Trigger.OnClick) Send();
	}

	void OnPress (bool isPressed)
	{
		if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send();
	}

	void Send ()
	{
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
