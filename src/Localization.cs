using System.Collections.Generic;

/// <summary>
/// The game's texts, in its one language.
/// </summary>
public static class Localization
{
	static Dictionary<string, string> texts = new Dictionary<string, string> {
		{ "pause", "Пауза" },
		{ "win", "Победа!" },
		{ "lose", "Поражение" }
	};

	public static string getText(string key)
	{
		return texts [key];
	}
}
