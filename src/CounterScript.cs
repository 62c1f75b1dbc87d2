/*
 * Keeps a count by comparing the heights of the LKist and RKist objects with the Cat object.
 */
using UnityEngine;

public class CounterScript : MonoBehaviour 
{
		
		public GameObject Cat;
		public GameObject LKist;
		public GameObject RKist;
		public TextMesh ScoreText;
		int counter;
		bool upperLeft;
		bool upperRight;


	// Use this for initialization
	void Start () {
	
	}
	
	
	void Update () 
	{
	
	}

		/// <summary>
		/// Each call adds one for each of LKist and RKist whose y is above Cat's, so up to two per
		/// call.
		/// </summary>
		void ChekState(){

				float CatY = Cat.transform.position.y;
				float LKistY = LKist.transform.position.y;
				float RKistY = RKist.transform.position.y;
		
				if (LKistY > CatY) {
						upperLeft = true;
						counter++;
				}	
				if (RKistY > CatY) {
						upperRight = true;
						counter++;
				}	

		}

}
