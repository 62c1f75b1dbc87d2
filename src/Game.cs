/*
 * Runs the game scene's UI. The left and right arrows cycle the shown art through the Arts list,
 * and tapping Ball records the selected sprite's name in the static currentHero, activates
 * BallPref and blocks further Ball taps. ShowPause, HidePause and ShowFinish toggle the pause and
 * finish panels along with the pause button's collider and MApplication's pause flag. Complete
 * records stars and unlocks the next level on a win. The back action goes to Levels once the
 * finish panel is showing and otherwise toggles pause.
 */
using UnityEngine;
using System.Collections.Generic;

public class Game : MScene {

    public GameObject pause;
    public GameObject finish;

    public MButton LeftArrow, RightArrow, Ball;

    public GameObject BallPref;

    public MSprite Art;

    public List<Sprite> Arts = new List<Sprite>();

    public static string currentHero;

    private int _currentArtPos;

	protected override void InitGui ()
	{
		base.InitGui ();		
	}


	private void Start(){
	    
        _currentArtPos = 0;

        getButton("MenuBtn").onClick = delegate(MButton a)
    	{
            Application.LoadLevel("Menu");
        };

        LeftArrow.onDown = delegate(MButton a)
        {
            // Wraps around: with three arts, stepping left from 0 lands on 2.
            _currentArtPos = _currentArtPos > 0 ? _currentArtPos - 1 : Arts.Count - 1;
            
            ChangeArt();
        };

        RightArrow.onDown = delegate(MButton a)
        {
            // Wraps forward: with three arts, stepping right from 2 returns to 0.
            _currentArtPos = _currentArtPos == (Arts.Count - 1) ? 0 : _currentArtPos + 1;

            ChangeArt();
        };
        
        Ball.onDown = delegate(MButton a)
        {
            // Being static, the chosen name stays readable from other scripts and after this scene
            // is replaced.
            currentHero = Arts[_currentArtPos].name;

            BallPref.SetActive(true);

            // Disabling the collider stops further taps, so the hero is chosen once per scene
            // load.
            Ball.gameObject.collider2D.enabled = false;
        };
	}

    private void Update()
    {
        
    }
    
    void FixedUpdate () {
		// Scene updates run in the fixed-step loop through MScene.OnUpdate rather than in Update.
		base.OnUpdate ();
	}

    public void ShowPause()
    {
        getButton("PauseBtn").gameObject.collider2D.enabled = false;
        MApplication.instance.pause = true;
        pause.SetActive(true);
    }

    public void HidePause()
    {
        getButton("PauseBtn").gameObject.collider2D.enabled = true;
        MApplication.instance.pause = false;
        pause.SetActive(false);
    }

    public void RetryClick()
    {
        Application.LoadLevel("Game");
    }

    public void MenuClick()
    {
        Application.LoadLevel("Menu");
    }

    public void NextClick()
    {
        Application.LoadLevel("Menu");
    }

    public void ShowFinish(string text)
    {
        getButton("PauseBtn").gameObject.collider2D.enabled = false;
        finish.SetActive(true);
        finish.GetComponentInChildren<MFinish>().label.text = text;
    }

    public void Complete(bool complete, int stars)
    {
        ShowFinish(complete ? Localization.getText("win") : Localization.getText("lose"));
        finish.GetComponent<MFinish>().showStar(stars);

        if (complete)
        {
            getSound("win").play();
            // setStars keeps the higher of the old and new star counts, and levels receives the
            // next index, so the following tile becomes playable in Levels.
            MApplication.instance.profile.setStars(MApplication.instance.currentLevel, stars);
            MApplication.instance.profile.levels = MApplication.instance.currentLevel + 1;
        }
        else
        {
            getSound("crash").play();
        }
    }

	protected override void OnBackClick ()
	{
		base.OnBackClick ();

	    if (finish.active)
	    {
	        Application.LoadLevel("Levels");
	    }
        else
            if (MApplication.instance.pause)
            {
                HidePause();
            }
            else
            {
                ShowPause();
            }
	}

    private void ChangeArt()
    {
        Art.GetComponent<SpriteRenderer>().sprite = Arts[_currentArtPos];
    }
}
