// Stand-in for the Android Native plug-in's +1 button (AN_PlusButton, PlusButtonsAPIExample), a device
// widget not rebuilt: a created button only keeps its position.
using System.Collections.Generic;
using UnityEngine;

public class AN_PlusButton
{
	public int x { get; private set; }
	public int y { get; private set; }

	public void SetPosition(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
}

public class PlusButtonsAPIExample : MonoBehaviour
{
	/// <summary>The buttons made so far, for the host to read.</summary>
	public List<AN_PlusButton> buttons = new List<AN_PlusButton>();

	public AN_PlusButton CreatePostButtonOnPosition(int x, int y)
	{
		AN_PlusButton button = new AN_PlusButton();
		button.SetPosition(x, y);
		buttons.Add(button);
		return button;
	}
}
