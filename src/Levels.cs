/*
 * Builds the level-select grid. showBtns clones the tile template cols × raws times in row-major
 * order, numbers each clone from 1, and wires only those whose index is below the profile's
 * unlocked count. OnResize later moves the same clones, found in btns, to the recomputed cell
 * centres. Tapping an unlocked tile stores its index as currentLevel and loads the scene named
 * Game followed by that index plus one.
 */
using UnityEngine;
using System.Collections.Generic;

public class Levels : MScene {

	public GameObject tile;
	public int cols = 4;
	public int raws = 4;

	List<GameObject> btns;
	
	protected override void InitGui ()
	{
		base.InitGui ();

		getButton ("BackBtn").onClick = delegate(MButton target) {
			getSound("UpSnd").play();
			Application.LoadLevel("Menu");
		};
		
		getButton ("BackBtn").onDown = delegate(MButton target) {
			getSound("DownSnd").play();
		};

		showBtns ();


	}

    /// <summary>
    /// Must run only once: the template is destroyed at the end, and the list it fills is what
    /// OnResize indexes by y * cols + x.
    /// </summary>
    void showBtns()
	{
		btns = new List<GameObject>();

		float topStrip = getButton ("BackBtn").height * 1.1f;
		
		float w = MApplication.instance.worldViewArea.width / cols;
		// A strip 1.1 times the back button's height stays clear at the top, and the rest is split
		// evenly. With a view 8 wide and cols 4, each cell is 2 wide and the first centre sits 1
		// in from the left edge.
		float h = (MApplication.instance.worldViewArea.height - topStrip) / raws;
		
		for(int y = 0 ; y < raws ; y++)
		{
			for(int x = 0 ; x < cols ; x++)
			{
            float px = MApplication.instance.worldViewArea.x + w * (x + 0.5f);
            float py = MApplication.instance.worldViewArea.yMax - topStrip - h * (y + 0.5f) + 0.1f;
				
            GameObject item = Instantiate(tile, new Vector3(px, py, 0), Quaternion.identity) as GameObject;
				
				MLevelButton btn = item.GetComponent<MLevelButton>();

                btn.scaleX *= GameObject.Find("Back").GetComponent<MSprite>().scaleX * 0.8f;

                btn.scaleY *= GameObject.Find("Back").GetComponent<MSprite>().scaleY * 0.8f;
				
				int stars = MApplication.instance.profile.getStars(y * cols + x);
				

                int levels = MApplication.instance.profile.levels;


				if(y * cols + x < levels)
				{
					btn.SetStars(stars);
					btn.onClick = delegate(MButton target){						
						getSound("UpSnd").play();
						// IndexOf gives the level index because tiles were added in the same
						// row-major order. For example, row 1, column 2 with 4 columns is index 6,
						// which loads Game7.
						MApplication.instance.currentLevel = btns.IndexOf(target.gameObject);
						string scene = "Game" + (MApplication.instance.currentLevel + 1).ToString();
						Application.LoadLevel(scene);
					};
					
					btn.onDown = delegate(MButton target) {
						getSound("DownSnd").play();
					};
				}else{
					// Locked tiles get no stars and no handlers, but they still show their number.
					btn.enable = false;
				}
				
				MLabel label = item.GetComponentInChildren<MLabel>();
				label.text = (y * cols + x + 1).ToString();

				btns.Add(item);
			}
		}
		
		Destroy(tile);
	}

    protected override void OnResize()
    {
		base.OnResize ();

		float topStrip = getButton ("BackBtn").height * 1.1f;
		
		float w = MApplication.instance.worldViewArea.width / cols;
		float h = (MApplication.instance.worldViewArea.height - topStrip) / raws;

		for(int y = 0 ; y < raws ; y++)
		{
			for(int x = 0 ; x < cols ; x++)
			{
                GameObject item = btns[y * cols + x];
				
				MButton btn = item.GetComponent<MButton>();
                float px = MApplication.instance.worldViewArea.x + w * (x + 0.5f);
                float py = MApplication.instance.worldViewArea.yMax - topStrip - h * (y + 0.5f);

                btn.x = px;
                btn.y = py;

			}
		}
	}

	protected override void OnBackClick ()
	{
		base.OnBackClick ();
		Application.LoadLevel("Menu");
	}
}
