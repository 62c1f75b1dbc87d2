/// <summary>
/// The popup shown when a level ends: the result's text and the stars won.
/// </summary>
public class MFinish : MUIComponent
{
	public MLabel label;

	public void showStar(int count)
	{
		showStars (count);
	}
}
