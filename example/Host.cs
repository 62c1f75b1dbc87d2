// The host program: it does Unity's part of loading scenes and passing input to the game. It builds
// the scene named on the command line ("Game" when none) and plays one command a line from standard
// input: click NAME, click X Y, key KEYCODE, wait SECONDS, drag X Y X Y ..., resize W H, look.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	/// <summary>The scene that is loaded now.</summary>
	public static string scene;

	const float frameTime = 1f / 60;

	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Load (args.Length > 0 ? args [0] : "Game");
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			try
			{
				Run (line);
			}
			catch (Exception e)
			{
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	/// <summary>Destroys the current objects, builds the named scene and plays its first frame.</summary>
	public static void Load(string name)
	{
		Engine.Clear ();
		scene = name;
		Scenes.Build (name);
		Frame ();
	}

	/// <summary>One frame; a level that a script asked for is loaded after it.</summary>
	static void Frame()
	{
		Engine.Step (frameTime);
		string level = Application.levelToLoad;
		if (level != null)
		{
			Application.levelToLoad = null;
			Console.WriteLine ("scene " + level);
			Load (level);
		}
	}

	public static void Run(string line)
	{
		string[] words = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words [0])
		{
		case "click":
			Click (words.Length == 3 ? Hit (Number (words [1]), Number (words [2])) : Clickable (words [1]));
			break;
		case "key":
			Input.keysDown.Add ((KeyCode)Enum.Parse (typeof(KeyCode), words [1], true));
			Frame ();
			break;
		case "wait":
			for (int i = 0; i < Math.Round (Number (words [1]) / frameTime); i++)
				Frame ();
			break;
		case "drag":
			for (int i = 1; i + 1 < words.Length; i += 2)
			{
				Input.mousePosition = new Vector3 (Number (words [i]), Number (words [i + 1]), 0);
				Input.mouseButton = true;
				Frame ();
			}
			Input.mouseButton = false;
			Frame ();
			break;
		case "resize":
			Screen.width = int.Parse (words [1]);
			Screen.height = int.Parse (words [2]);
			Frame ();
			break;
		case "look":
			foreach (GameObject gameObject in Engine.objects.ToArray ())
				if (gameObject.transform.parent == null)
					Look (gameObject, "");
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	static float Number(string word)
	{
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static bool Clickable(GameObject gameObject)
	{
		Collider2D collider = gameObject.collider2D;
		return gameObject.activeInHierarchy && collider != null && collider.enabled;
	}

	static GameObject Clickable(string name)
	{
		foreach (GameObject gameObject in Engine.objects)
			if (gameObject.name == name && Clickable (gameObject))
				return gameObject;
		return null;
	}

	/// <summary>The last made of the clickable objects at that world point.</summary>
	static GameObject Hit(float x, float y)
	{
		GameObject hit = null;
		foreach (GameObject gameObject in Engine.objects)
			if (Clickable (gameObject) && gameObject.collider2D.OverlapPoint (new Vector2 (x, y)))
				hit = gameObject;
		return hit;
	}

	/// <summary>A press and a release on the object, each only while its collider is enabled.</summary>
	static void Click(GameObject target)
	{
		if (target == null)
		{
			Console.WriteLine ("nothing to click there");
			return;
		}
		if (Clickable (target))
			target.SendMessage ("OnMouseDown");
		if (Clickable (target))
			target.SendMessage ("OnMouseUpAsButton");
		Frame ();
	}

	static void Look(GameObject gameObject, string indent)
	{
		if (!gameObject.activeInHierarchy)
			return;
		Transform transform = gameObject.transform;
		string line = indent + gameObject.name + " at " + transform.position + " scale " + transform.localScale + " rotation " + transform.eulerAngles;
		TextMesh text = gameObject.GetComponent<TextMesh> ();
		SpriteRenderer sprite = gameObject.GetComponent<SpriteRenderer> ();
		if (text != null)
			line += " text \"" + text.text.Replace ("\n", " ") + "\"";
		else if (sprite != null && sprite.sprite != null)
			line += " sprite " + sprite.sprite.name;
		MButton button = gameObject.GetComponent<MButton> ();
		if (button != null && (!button.enable || !Clickable (gameObject)))
			line += " (off)";
		Console.WriteLine (line);
		for (int i = 0; i < transform.childCount; i++)
			Look (transform.GetChild (i).gameObject, indent + "  ");
	}
}
