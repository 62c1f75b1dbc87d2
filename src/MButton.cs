using System;

/// <summary>
/// A sprite that can be pressed: onDown runs on the press, onClick when the press is released on
/// the button. While enable is false the button ignores presses.
/// </summary>
public class MButton : MSprite
{
	public Action<MButton> onDown;
	public Action<MButton> onClick;
	public bool enable = true;

	void OnMouseDown()
	{
		if (enable && onDown != null)
			onDown (this);
	}

	void OnMouseUpAsButton()
	{
		if (enable && onClick != null)
			onClick (this);
	}
}
