// The scenes, built in code as Unity's scene files would hold them, with what the inspector would
// wire. Art is a blank placeholder sprite with a size. The camera shows 6 x 10 world units on the
// host's 600 x 1000 screen.
using UnityEngine;

/// <summary>
/// Builds each scene in code as trees of GameObjects. Make places an object, Picture gives it a
/// sized sprite, and the other helpers add a collider, text or script on top. BuildGame and
/// BuildLevels then store the objects in script fields, as the inspector would.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Twelve names in this order. BuildGame makes a 3 x 3 sprite named after each, so game.Arts
	/// keeps this order and Arts[0] is the first art shown.
	/// </summary>
	static readonly string[] signs = { "Aquarius", "Aries", "Cancer", "Capricorn", "Gemini", "Leo", "Libra", "Pisces", "Scorpio", "Taurus", "Virgo", "Sagittarius" };

	/// <summary>
	/// "Game" and "Game1".."Game16" are the game scene, "Levels" the level grid; other names (such as
	/// "Menu", which has no script) are empty.
	/// </summary>
	public static void Build(string name)
	{
		int level;
		// level is only filled by TryParse. "Game" is tested on its own first because Substring(4)
		// then gives an empty string, which does not parse. "Game7" builds the game scene, while
		// "Game0", "Game17" or "GameX" fall through and leave the scene empty.
		if (name == "Levels")
			BuildLevels ();
		else if (name == "Game" || (name.StartsWith ("Game") && int.TryParse (name.Substring (4), out level) && level >= 1 && level <= 16))
			BuildGame ();
	}

	static GameObject Make(string name, Transform parent, float x, float y)
	{
		GameObject gameObject = new GameObject (name);
		// The parent is set before the position so that x and y end up as world coordinates:
		// assigning position under a parent stores the offset from the parent's world position.
		gameObject.transform.parent = parent;
		gameObject.transform.position = new Vector3 (x, y, 0);
		return gameObject;
	}

	static GameObject Picture(string name, Transform parent, float x, float y, float width, float height)
	{
		GameObject gameObject = Make (name, parent, x, y);
		Sprite sprite = new Sprite ();
		// Each sprite is new and named after its object, so the look command prints the object's
		// own name as its sprite.
		sprite.name = name;
		sprite.size = new Vector2 (width, height);
		gameObject.AddComponent<SpriteRenderer> ().sprite = sprite;
		return gameObject;
	}

	static MSprite SpriteObject(string name, Transform parent, float x, float y, float size)
	{
		return Picture (name, parent, x, y, size, size).AddComponent<MSprite> ();
	}

	static T Button<T>(string name, Transform parent, float x, float y, float size) where T : MButton, new()
	{
		GameObject gameObject = Picture (name, parent, x, y, size, size);
		// The collider has no shape of its own, and a hit test uses the renderer's bounds. The
		// clickable area is therefore the square sprite times the object's scale.
		gameObject.AddComponent<Collider2D> ();
		return gameObject.AddComponent<T> ();
	}

	static MButton Button(string name, Transform parent, float x, float y)
	{
		return Button<MButton> (name, parent, x, y, 1);
	}

	static MLabel Label(string name, Transform parent, float x, float y)
	{
		GameObject gameObject = Make (name, parent, x, y);
		gameObject.AddComponent<TextMesh> ();
		// A text has no sprite, so a plain Renderer with a 2 x 0.5 size gives the label bounds.
		gameObject.AddComponent<Renderer> ().size = new Vector2 (2, 0.5f);
		return gameObject.AddComponent<MLabel> ();
	}

	static void Stars(Transform parent, float size)
	{
		for (int i = 0; i < 3; i++)
			Picture ("Star" + (i + 1), parent, parent.position.x + (i - 1) * size, parent.position.y - size, size, size).SetActive (false);
	}

	static GameObject Scene(params string[] sounds)
	{
		GameObject camera = Make ("Main Camera", null, 0, 0);
		// The tag is what Camera.main looks for, so an untagged camera such as BackCamera is never
		// returned by it.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
		foreach (string sound in sounds)
		{
			// Each sound becomes an object named after it, which MScene.getSound finds by that
			// name.
			GameObject gameObject = Make (sound, null, 0, 0);
			gameObject.AddComponent<AudioSource> ();
			gameObject.AddComponent<MSound> ();
		}
		return camera;
	}

	static void BuildGame()
	{
		Scene ("UpSnd", "DownSnd", "win", "crash").AddComponent<ScreenShot> ();

		GameObject back = SpriteObject ("Back", null, 0, 0, 4).gameObject;
		GameObject strip = SpriteObject ("Back2", null, 0, 0, 4).gameObject;
		back.AddComponent<BackScript> ().scaleObjects = new GameObject[] { strip };
		back.AddComponent<BackMove> ().Back = strip;
		strip.AddComponent<BackMove> ().Back = back;

		Game game = Make ("Game", null, 0, 0).AddComponent<Game> ();
		Transform screen = game.transform;
		Button ("MenuBtn", screen, -2.4f, 4.4f);
		// The handler is a closure over game, wired in code rather than through the inspector.
		Button ("PauseBtn", screen, 2.4f, 4.4f).onClick = delegate(MButton target) {
			game.ShowPause ();
		};
		game.LeftArrow = Button ("LeftArrow", screen, -2.4f, 1.5f);
		game.RightArrow = Button ("RightArrow", screen, 2.4f, 1.5f);
		game.Ball = Button<MButton> ("Ball", screen, 0, -2.5f, 2);
		game.Ball.gameObject.AddComponent<RotationBall> ();
		game.Art = SpriteObject ("Art", screen, 0, 1.5f, 3);
		foreach (string sign in signs)
		{
			Sprite art = new Sprite ();
			art.name = sign;
			art.size = new Vector2 (3, 3);
			game.Arts.Add (art);
		}
		game.Art.GetComponent<SpriteRenderer> ().sprite = game.Arts [0];

		GameObject prediction = Make ("BallPref", null, 0, -2.5f);
		prediction.AddComponent<Renderer> ().size = new Vector2 (5, 3);
		prediction.AddComponent<Collider2D> ();
		BallScript ballScript = prediction.AddComponent<BallScript> ();
		ballScript.HoroscopeText = prediction.AddComponent<TextMesh> ();
		ballScript.HoroscopeBall = game.Ball;
		// Turned off before the first frame, it stays out of Find, Camera.main and clicks until a
		// script activates it. BallPref keeps the reference.
		prediction.SetActive (false);
		game.BallPref = prediction;

		GameObject pause = Make ("pause", null, 0, 0);
		MPause overlay = pause.AddComponent<MPause> ();
		overlay.back = SpriteObject ("PauseBack", pause.transform, 0, 0, 6).gameObject;
		overlay.label = Label ("PauseLabel", pause.transform, 0, 2);
		overlay.resumeBtn = Button ("ResumeBtn", pause.transform, 0, 0.5f);
		overlay.replayBtn = Button ("ReplayBtn", pause.transform, 0, -1);
		overlay.menuBtn = Button ("PauseMenuBtn", pause.transform, 0, -2.5f);
		// Children of an inactive root count as inactive too, so the pause buttons can't be
		// clicked while it is hidden.
		pause.SetActive (false);
		game.pause = pause;

		GameObject finish = Make ("finish", null, 0, 0);
		finish.AddComponent<MFinish> ().label = Label ("FinishLabel", finish.transform, 0, 2);
		Stars (finish.transform, 1);
		Button ("RetryBtn", finish.transform, -1.5f, -2).onClick = delegate(MButton target) {
			game.RetryClick ();
		};
		Button ("FinishMenuBtn", finish.transform, 0, -2).onClick = delegate(MButton target) {
			game.MenuClick ();
		};
		Button ("NextBtn", finish.transform, 1.5f, -2).onClick = delegate(MButton target) {
			game.NextClick ();
		};
		finish.SetActive (false);
		game.finish = finish;

		// What Unity's level scenes would hold.
		GameObject player = Make ("Player", null, 0, 0);
		player.tag = "Player";
		player.AddComponent<Rigidbody2D> ().velocity = new Vector2 (5, 0);
		Make ("BackCamera", null, 0, 0).AddComponent<Camera> ();
		ScrollingScript scrolling = Make ("Scrolling", null, 0, 0).AddComponent<ScrollingScript> ();
		scrolling.isLooping = true;
		scrolling.direction = new Vector2 (-1, 0);
		for (int i = 0; i < 3; i++)
			SpriteObject ("Part" + (i + 1), scrolling.transform, i, 0, 4);

		GameObject line = Make ("Line", null, 0, 0);
		line.AddComponent<EdgeCollider2D> ();
		line.AddComponent<LineGenerator> ();

		Picture ("LeftMove", null, 2, -3, 1, 1).AddComponent<LeftMove> ();

		NewElementPopup popup = Make ("NewElementPopup", null, 0, 0).AddComponent<NewElementPopup> ();
		popup.back = SpriteObject ("PopupBack", popup.transform, 0, 0, 4).gameObject;
		popup.textLabel = Label ("PopupText", popup.transform, 0, 1);
		popup.element = SpriteObject ("Element", popup.transform, 0, 0, 1);
		popup.elementName = Label ("ElementName", popup.transform, 0, -1);

		GameObject particles = Make ("ParticlePopIp", null, 0, 0);
		particles.AddComponent<ParticlePopIp> ();
		Picture ("Particle1", particles.transform, 0, 0, 0.2f, 0.2f);
		Picture ("Particle2", particles.transform, 0.5f, 0, 0.2f, 0.2f);

		CounterScript counter = Make ("Counter", null, 0, 0).AddComponent<CounterScript> ();
		counter.Cat = Picture ("Cat", null, 0, -4, 1, 1);
		counter.LKist = Picture ("LKist", null, -1, -3, 0.5f, 0.5f);
		counter.RKist = Picture ("RKist", null, 1, -3, 0.5f, 0.5f);
	}

	static void BuildLevels()
	{
		Scene ("UpSnd", "DownSnd");
		SpriteObject ("Back", null, 0, 0, 10);
		Button ("BackBtn", null, -2.4f, 4.4f);

		Levels levels = Make ("Levels", null, 0, 0).AddComponent<Levels> ();
		MLevelButton tile = Button<MLevelButton> ("Tile", null, 0, 0, 1.5f);
		Label ("Label", tile.transform, 0, 0);
		// Stars of size 0.4 under a tile at (0, 0) sit at (-0.4, -0.4), (0, -0.4) and (0.4, -0.4).
		Stars (tile.transform, 0.4f);
		levels.tile = tile.gameObject;
	}
}
