/*
 * Pause popup. Start runs InitGui, which sets the static shown flag, wires the menu, resume and
 * replay buttons with down and up sounds, and moves the panel onto the popup sorting layer at the
 * world origin with a half-transparent back sprite. OnDestroy clears shown and the pause flag, so
 * leaving the scene does not leave MApplication paused.
 */
using UnityEngine;

public class MPause : MScene {

	public MUIComponent label;
	public MButton menuBtn;
	public MButton resumeBtn;
	public MButton replayBtn;

	public static bool shown = false;

	private void Start(){
		InitGui ();
	}

	private void OnGUI() {
	}

	protected override void InitGui ()
	{
		base.InitGui ();
		
		shown = true;
		
		menuBtn.onDown = delegate(MButton target) {
			getSound("DownSnd").play();
		};
		
		menuBtn.onClick = delegate(MButton target) {
			getSound("UpSnd").play();
			Application.LoadLevel("Menu");
		};
		
		resumeBtn.onDown = delegate(MButton target) {
			getSound("DownSnd").play();
		};
		
		// Resume undoes what Game.ShowPause sets: it sets active to false, re-enables the pause
		// button's collider and clears MApplication's pause flag.
		resumeBtn.onClick = delegate(MButton target) {
			getSound("UpSnd").play();
            active = false;
            getButton("PauseBtn").gameObject.collider2D.enabled = true;
            MApplication.instance.pause = false;
		};
			
		replayBtn.onDown = delegate(MButton target) {
			getSound("DownSnd").play();
		};
		
		replayBtn.onClick = delegate(MButton target) {
			getSound("UpSnd").play();
            Application.LoadLevel("Game");
		};
		
		label.GetComponent<MLabel>().text = Localization.getText("pause");
		
		back.renderer.sortingLayerName = "popup";
		label.renderer.sortingLayerName = back.renderer.sortingLayerName;
		// The label sits one order above the back sprite on the same layer so it draws on top of
		// it.
		label.renderer.sortingOrder = back.renderer.sortingOrder + 1;
		menuBtn.renderer.sortingLayerName = "popup";
		resumeBtn.renderer.sortingLayerName = "popup";
		replayBtn.renderer.sortingLayerName = "popup";

		MSprite sprite = back.GetComponent<MSprite>();
		sprite.scaleX = sprite.scaleY = 1.0f;
		
		Vector3 pos = transform.position;
		pos.x = 0;
		pos.y = 0;
		transform.position = pos;
		
        
        sprite.alpha = 0.5f;
	}

	void OnDestroy()
	{
		shown = false;
		MApplication.instance.pause = false;
	}
}
