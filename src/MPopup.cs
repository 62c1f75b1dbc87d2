/// <summary>
/// A screen shown over another one.
/// </summary>
public class MPopup : MScene
{
}
