/*
 * Plays the game's scenes through Host commands (clicks by name or point, keys, drags, waits,
 * resizes) and then checks named objects, the profile and the scene that is loaded. xUnit builds a
 * new instance for each test, so the constructor resets the shared static state before every test.
 * Parallel runs are turned off because Engine, Input, Screen, Application and PlayerPrefs are all
 * static and shared. Tests read objects by name through GameObject.Find. Shown is the only helper
 * that allows the object to be absent, since the others call into what Find returns.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs through the scenes as the host builds and plays them. Each test starts on a new profile
/// in its own persistentDataPath and a 600 x 1000 screen, where the camera shows 6 x 10 units.
/// </summary>
public class GameTests
{
	public GameTests()
	{
		// Setting the path also drops PlayerPrefs' cache, so this test starts from a new, empty
		// folder.
		Application.persistentDataPath = Directory.CreateTempSubdirectory ().FullName;
		Screen.width = 600;
		Screen.height = 1000;
		// Made after the path is set, so any PlayerPrefs read loads the new folder's file and not
		// the previous test's values.
		MApplication.instance = new MApplication ();
	}

	static BaseProfile profile { get { return MApplication.instance.profile; } }

	/// <summary>
	/// The commands used here are "click &lt;name&gt;", "click &lt;x&gt; &lt;y&gt;", "key
	/// &lt;KeyCode&gt;", "drag" with pairs of screen coordinates, "wait &lt;seconds&gt;" and
	/// "resize &lt;width&gt; &lt;height&gt;". They run one after another.
	/// </summary>
	static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run (command);
	}

	static T Get<T>(string name) where T : Component
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	static string Text(string name)
	{
		return Get<TextMesh> (name).text;
	}

	static bool Shown(string name)
	{
		return GameObject.Find (name) != null;
	}

	static bool Clickable(string name)
	{
		// An object can be shown but not clickable: this reads whether its 2D collider is enabled.
		return GameObject.Find (name).collider2D.enabled;
	}

	[Fact]
	public void ArrowsFlipTheSignsAndWrapAtBothEnds()
	{
		Host.Load ("Game");
		// The scene opens on Aquarius (the test for another day's entry clicks Ball with no arrow
		// and updates Aquarius). Left from there wraps to the last sign, Sagittarius. Two rights
		// then go Sagittarius → Aquarius → Aries, which wraps at the other end.
		Do ("click LeftArrow");
		Assert.Equal ("Sagittarius", Get<SpriteRenderer> ("Art").sprite.name);
		Do ("click RightArrow", "click RightArrow");
		Assert.Equal ("Aries", Get<SpriteRenderer> ("Art").sprite.name);
	}

	[Fact]
	public void ThePredictionIsSavedAndShownAgainThatDay()
	{
		Host.Load ("Game");
		Do ("click RightArrow", "click Ball");
		string prediction = Text ("BallPref");
		Assert.NotEqual ("", prediction);
		// The entry's second space-separated field is today's day of the month.
		Assert.Equal (DateTime.Now.Day.ToString (), profile.Aries.Split () [1]);
		Assert.False (Clickable ("Ball"));

		Do ("click BallPref");
		Assert.False (Shown ("BallPref"));
		Assert.True (Clickable ("Ball"));

		string saved = profile.Aries;
		// Assigning the same path empties the in-memory PlayerPrefs, so after this the prediction
		// can only come back from the saved file.
		Application.persistentDataPath = Application.persistentDataPath;
		Host.Load ("Game");
		Do ("click RightArrow", "click Ball");
		Assert.Equal (prediction, Text ("BallPref"));
		Assert.Equal (saved, profile.Aries);
	}

	[Fact]
	public void AnotherDaysEntryDrawsANewPrediction()
	{
		// d % 28 + 1 never equals d for d from 1 to 31 (5 → 6, 28 → 1, 31 → 4), so the stored day
		// is always some other day.
		profile.Aquarius = "3 " + (DateTime.Now.Day % 28 + 1);
		Host.Load ("Game");
		Do ("click Ball");
		Assert.Equal (DateTime.Now.Day.ToString (), profile.Aquarius.Split () [1]);
	}

	[Fact]
	public void EscapeAndTheButtonsPauseResumeReplayAndLeave()
	{
		Host.Load ("Game");
		Do ("key Escape");
		Assert.True (Shown ("pause"));
		Assert.True (MApplication.instance.pause);
		// While paused, the pause button's collider is off, so it cannot be clicked again.
		Assert.False (Clickable ("PauseBtn"));
		Assert.Equal ("Пауза", Text ("PauseLabel"));

		Do ("key Escape");
		Assert.False (Shown ("pause"));
		Assert.False (MApplication.instance.pause);

		Do ("click PauseBtn", "click ResumeBtn");
		Assert.False (Shown ("pause"));
		Assert.False (MApplication.instance.pause);
		Assert.True (Clickable ("PauseBtn"));

		GameObject before = GameObject.Find ("Game");
		Do ("click PauseBtn", "click ReplayBtn");
		Assert.Equal ("Game", Host.scene);
		// Replay loads a fresh scene: a new Game object, with both the pause flag and MPause.shown
		// cleared.
		Assert.NotSame (before, GameObject.Find ("Game"));
		Assert.False (MPause.shown);
		Assert.False (MApplication.instance.pause);

		Do ("click PauseBtn", "click PauseMenuBtn");
		Assert.Equal ("Menu", Host.scene);
		Host.Load ("Game");
		Do ("click MenuBtn");
		Assert.Equal ("Menu", Host.scene);
	}

	static void Complete(bool win, int stars)
	{
		// Ends the level directly through Game.Complete rather than by playing it.
		Get<Game> ("Game").Complete (win, stars);
	}

	[Fact]
	public void CompletingALevelShowsTheResultAndSavesOnlyAWin()
	{
		// Set before loading, so the stars are stored under level 2.
		MApplication.instance.currentLevel = 2;
		Host.Load ("Game3");
		Complete (false, 3);
		Assert.Equal ("Поражение", Text ("FinishLabel"));
		Assert.True (Get<AudioSource> ("crash").isPlaying);
		Assert.False (Get<AudioSource> ("win").isPlaying);
		Assert.Equal (0, profile.getStars (2));
		// A loss writes nothing: there are no stars, and levels keeps its default of 1.
		Assert.Equal (1, profile.levels);

		Host.Load ("Game3");
		Complete (true, 2);
		Assert.Equal ("Победа!", Text ("FinishLabel"));
		Assert.Equal (new[] { true, true, false }, new[] { "Star1", "Star2", "Star3" }.Select (Shown));
		Assert.True (Get<AudioSource> ("win").isPlaying);
		Assert.False (Clickable ("PauseBtn"));
		Assert.Equal (2, profile.getStars (2));
		// After a win on level 2, levels reads 4.
		Assert.Equal (4, profile.levels);

		// On the finish screen, Escape goes to Levels rather than pausing.
		Do ("key Escape");
		Assert.Equal ("Levels", Host.scene);
	}

	[Fact]
	public void TheFinishButtonsRetryOrLeave()
	{
		// After a loss, Retry loads "Game" even though Game3 was played, while Next and the finish
		// menu button both lead to Menu.
		foreach (string button in new[] { "RetryBtn", "NextBtn", "FinishMenuBtn" })
		{
			Host.Load ("Game3");
			Complete (false, 0);
			Do ("click " + button);
			Assert.Equal (button == "RetryBtn" ? "Game" : "Menu", Host.scene);
		}
	}

	static MLevelButton[] Tiles()
	{
		// The tiles come back in Engine.objects' creation order, which the label check shows is 1
		// to 16.
		return Engine.objects.Where (o => o.name == "Tile(Clone)").Select (o => o.GetComponent<MLevelButton> ()).ToArray ();
	}

	[Fact]
	public void TheLevelGridShowsNumbersLocksAndStarsUnderTheBackButton()
	{
		profile.levels = 2;
		profile.setStars (1, 2);
		Host.Load ("Levels");
		MLevelButton[] tiles = Tiles ();
		Assert.Equal (Enumerable.Range (1, 16).Select (n => n.ToString ()), tiles.Select (t => t.GetComponentInChildren<MLabel> ().text));
		// With levels set to 2, three tiles are open: levels reads one above the highest value
		// assigned, as the limits test below shows.
		Assert.Equal (3, tiles.Count (t => t.enable));
		Assert.True (tiles [0].enable && tiles [2].enable && !tiles [3].enable);
		Transform tile = tiles [1].transform;
		// The second tile has 2 stars, so only Label, Star1 and Star2 are active among its
		// children.
		Assert.Equal (new[] { "Label", "Star1", "Star2" }, Enumerable.Range (0, tile.childCount).Select (tile.GetChild).Where (c => c.gameObject.activeInHierarchy).Select (c => c.name));
		float top = tiles.Max (t => t.renderer.bounds.max.y);
		// The top edge of the grid sits below the bottom edge of BackBtn.
		Assert.True (top < GameObject.Find ("BackBtn").renderer.bounds.min.y);
		Assert.Equal (-2.25f, tiles [0].x, 3);

		Do ("resize 1000 1000");
		// The tile x positions scale with the view width: the 6-unit view becomes 10 units, so
		// -2.25 × 10 / 6 = -3.75, and the last tile mirrors it at 3.75.
		Assert.Equal (-3.75f, tiles [0].x, 3);
		Assert.Equal (3.75f, tiles [15].x, 3);
	}

	[Fact]
	public void AnOpenTileLoadsItsLevelAndBackGoesToTheMenu()
	{
		profile.levels = 1;
		Host.Load ("Levels");
		// With levels = 1, only two tiles are open. This point lands on a locked tile, so the
		// scene stays, while -0.75 hits the open tile for level 1 and loads Game2.
		Do ("click 0.75 2.89");
		Assert.Equal ("Levels", Host.scene);
		Do ("click -0.75 2.89");
		Assert.Equal ("Game2", Host.scene);
		Assert.Equal (1, MApplication.instance.currentLevel);

		Host.Load ("Levels");
		Do ("click BackBtn");
		Assert.Equal ("Menu", Host.scene);
		Host.Load ("Levels");
		Do ("key Escape");
		Assert.Equal ("Menu", Host.scene);
	}

	[Fact]
	public void TheProfileStartsOnItsDefaultsAndKeepsItsLimits()
	{
		Assert.True (profile.isSound && profile.isMusic);
		Assert.Equal (1f, profile.soundVolume);
		Assert.Equal (1f, profile.musicVolume);
		Assert.Equal (new[] { 15, 1, 0, 0, 0, 1, 0 }, new[] { profile.elements, profile.level, profile.rating, profile.score, profile.gold, profile.levels, profile.getStars (4) });
		Assert.Equal ("", profile.Leo);

		profile.elements = 14;
		// A value below the default of 15 is not kept, while 30 is.
		Assert.Equal (15, profile.elements);
		profile.elements = 30;
		Assert.Equal (30, profile.elements);

		profile.setStars (4, 2);
		profile.setStars (4, 1);
		// A lower star count does not replace a higher one.
		Assert.Equal (2, profile.getStars (4));

		profile.levels = 5;
		profile.levels = 2;
		// Assigning 5 and then 2 reads back 6: the lower write does not lower the value, and the
		// value read is one above the highest written, which is also why the default reads 1.
		Assert.Equal (6, profile.levels);
	}

	[Fact]
	public void ASavedProfileIsReadBackFromItsFile()
	{
		profile.soundVolume = 0.25f;
		profile.isMusic = false;
		profile.elements = 20;
		profile.setStars (3, 2);
		profile.Virgo = "17 5";

		// Reassigning the path drops the in-memory PlayerPrefs, so every value below must come
		// back from the file.
		Application.persistentDataPath = Application.persistentDataPath;
		Assert.Equal (0.25f, profile.soundVolume);
		Assert.False (profile.isMusic);
		Assert.Equal (20, profile.elements);
		Assert.Equal (2, profile.getStars (3));
		Assert.Equal ("17 5", profile.Virgo);
	}

	[Fact]
	public void TheBackgroundsCoverTheViewAndLoopUpward()
	{
		Host.Load ("Game");
		MSprite back = Get<MSprite> ("Back");
		Assert.Equal (2.5f, back.scaleX, 3);
		// A scale of 2.5 makes the background at least as large as the 6 x 10 unit view.
		Assert.True (back.width >= 6 && back.height >= 10);
		Assert.Equal (2.5f, Get<MSprite> ("Back2").scaleX, 3);
		Assert.Equal (5.02f, back.y, 3);

		Do ("wait 5");
		// After 5 seconds the background has moved down past 0 and sits below Back2.
		Assert.True (back.y < 0);
		Assert.True (back.y < Get<MSprite> ("Back2").y);
	}

	[Fact]
	public void TheScrollingPartsFollowThePlayerAndTheLeftmostMovesBehindTheLast()
	{
		Host.Load ("Game");
		// The parts are laid out 10 units apart, starting from Part1.
		Assert.Equal (new[] { 10f, 20f }, new[] { "Part2", "Part3" }.Select (n => (float)Math.Round (Get<MSprite> (n).x - Get<MSprite> ("Part1").x, 3)));

		Do ("wait 2");
		// The scroller moved left by 5 × 121 / 60 ≈ 10.08 units. That is past one part's width, so
		// Part1 has been placed 10 units beyond Part3.
		Assert.Equal (-5 * 121 / 60f, GameObject.Find ("Scrolling").transform.position.x, 3);
		Assert.Equal (10f, Get<MSprite> ("Part1").x - Get<MSprite> ("Part3").x, 3);
	}

	[Fact]
	public void TheBallTurnsAndLeftMoveTweensUpMirrored()
	{
		Host.Load ("Game");
		float startY = GameObject.Find ("LeftMove").transform.position.y;
		float startAngle = GameObject.Find ("Ball").transform.eulerAngles.z;
		Do ("wait 1");
		// The ball turns -20 degrees in one second.
		Assert.Equal (-20f, GameObject.Find ("Ball").transform.eulerAngles.z - startAngle, 0);
		Transform leftMove = GameObject.Find ("LeftMove").transform;
		// LeftMove is mirrored through a negative x scale while it moves up but stays below 4.5.
		// After a further 5.2 seconds it has come down below -2.5.
		Assert.Equal (-1f, leftMove.localScale.x);
		Assert.True (leftMove.position.y > startY && leftMove.position.y < 4.5f);
		Do ("wait 5.2");
		Assert.True (leftMove.position.y < -2.5f);
	}

	[Fact]
	public void ThePopupsSitOnThePopupLayer()
	{
		Host.Load ("Game");
		MSprite popupBack = Get<MSprite> ("PopupBack");
		Assert.Equal (0.75f, popupBack.scaleX);
		Assert.Equal (new Vector3 (0.2f, 0.5f, 0), GameObject.Find ("NewElementPopup").transform.position);
		Assert.Equal (1f, popupBack.alpha);
		// The popup text draws one sorting order above its backing.
		Assert.Equal (popupBack.renderer.sortingOrder + 1, Get<Renderer> ("PopupText").sortingOrder);
		Assert.Equal (new[] { "popup", "popup", "popup" }, new[] { "PopupBack", "PopupText", "ElementName" }.Select (n => Get<Renderer> (n).sortingLayerName));
		Assert.Equal (new[] { 10, 10 }, new[] { "Particle1", "Particle2" }.Select (n => Get<Renderer> (n).sortingOrder));

		Do ("key Escape");
		Assert.Equal (0.5f, Get<MSprite> ("PauseBack").alpha);
		Assert.Equal (1, Get<Renderer> ("PauseLabel").sortingOrder);
		Assert.Equal ("popup", Get<Renderer> ("ResumeBtn").sortingLayerName);
	}

	[Fact]
	public void ADragDrawsSegmentsAndSetsTheEdgeCollider()
	{
		Host.Load ("Game");
		// Screen pixels map to world units at 100 pixels a unit, with the screen centre (300, 500)
		// at the origin. So 360 → 0.6, and four points make three segments.
		Do ("drag 300 500 360 500 420 600 480 700");
		LineRenderer[] lines = Engine.objects.Select (o => o.GetComponent<LineRenderer> ()).Where (l => l != null).ToArray ();
		Assert.Equal (3, lines.Length);
		Assert.Equal (new[] { 0, 0, 0.6f, 0 }, new[] { lines [0].positions [0].x, lines [0].positions [0].y, lines [0].positions [1].x, lines [0].positions [1].y }.Select (f => (float)Math.Round (f, 3)));
		Assert.Equal ("ui", lines [1].sortingLayerName);

		Do ("drag 0 0 60 0");
		Vector2[] points = Get<EdgeCollider2D> ("Line").points;
		// For a drag from (0, 0) to (60, 0): (0 − 300) / 100 = -3, (60 − 300) / 100 = -2.4, and y
		// is (0 − 500) / 100 = -5.
		Assert.Equal (new[] { -3, -2.4f }, points.Select (p => (float)Math.Round (p.x, 3)));
		Assert.Equal (-5f, points [1].y, 3);
	}

	[Fact]
	public void SWritesOneScreenshotAPress()
	{
		Host.Load ("Game");
		// A key counts as down for one frame only, so a single press makes exactly one file even
		// after 1.1 seconds of frames.
		Do ("key S", "wait 1.1");
		Assert.Single (Directory.GetFiles (Application.persistentDataPath, "screen*.png"));
	}

	[Fact]
	public void ButtonsPlayTheirSoundsUnlessTheSoundIsOff()
	{
		profile.soundVolume = 0.5f;
		foreach (bool sound in new[] { true, false })
		{
			profile.isSound = sound;
			Host.Load ("Levels");
			AudioSource up = Get<AudioSource> ("UpSnd"), down = Get<AudioSource> ("DownSnd");
			Do ("click BackBtn");
			Assert.Equal (sound, up.isPlaying);
			Assert.Equal (sound, down.isPlaying);
			// With sound on, the profile's volume of 0.5 is applied. With sound off, neither
			// source plays and the volume stays at 1.
			Assert.Equal (sound ? 0.5f : 1f, up.volume);
		}
	}
}
