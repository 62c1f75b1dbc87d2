/// <summary>
/// A level tile: a button with a number label and star children.
/// </summary>
public class MLevelButton : MButton
{
	public void SetStars(int count)
	{
		showStars (count);
	}
}
