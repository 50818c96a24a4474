/*
 * Handles collisions with objects tagged "boxes". For Box001 to Box006 it sets the matching flag
 * in the shared droppedBox array. It takes 20 coins from GameLogicScript.coinsval when at least 20
 * remain, then shows boxDropText for three seconds.
 */
using UnityEngine;
using System.Collections;


public class collisionDetection : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares it; each Start replaces it with a new six-slot array of
	/// false values.
	/// </summary>
	public static bool[] droppedBox;
	public GameObject boxDropText;
	
	void Start ()
	{
		droppedBox= new bool[6];
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
	
	void OnCollisionEnter(Collision other)
	{
		if (other.collider.CompareTag ("boxes"))
		{
			Debug.Log ("box dropped");

			// Only these exact six names are handled; any other tagged box is just logged.
			if(other.collider.name=="Box001")
			{
				
				// The flag is not checked first, so dropping the same box again charges again.
				droppedBox[0]=true;
				// With fewer than 20 coins, for example 15, nothing is taken and the drop still
				// counts.
				if (GameLogicScript.coinsval>=20){
					
					GameLogicScript.coinsval-=20;
				}
				
				StartCoroutine (DisplayText ());
				Debug.Log ("****************box1dropped**********");
			}
			else if(other.collider.name=="Box002")
			{
				
				droppedBox[1]=true;
				if (GameLogicScript.coinsval>=20){
					
					GameLogicScript.coinsval-=20;
				}
				
				StartCoroutine (DisplayText ());
				Debug.Log ("****************box2dropped**********");
			}
			else if(other.collider.name=="Box003")
			{
				
				droppedBox[2]=true;
				if (GameLogicScript.coinsval>=20){
					
					GameLogicScript.coinsval-=20;
				}
				
				StartCoroutine (DisplayText ());
				Debug.Log ("****************box3dropped**********");
			}
			else if(other.collider.name=="Box004")
			{
				
				droppedBox[3]=true;
				if (GameLogicScript.coinsval>=20){
					
					GameLogicScript.coinsval-=20;
				}
				
				StartCoroutine (DisplayText ());
				Debug.Log ("****************box4dropped**********");
			}
			else if(other.collider.name=="Box005")
			{
				
				droppedBox[4]=true;
				if (GameLogicScript.coinsval>=20){
					
					GameLogicScript.coinsval-=20;
				}
				
				StartCoroutine (DisplayText ());
				Debug.Log ("****************box5dropped**********");
			}
			else if(other.collider.name=="Box006")
			{
				
				droppedBox[5]=true;
				if (GameLogicScript.coinsval>=20){
					
					GameLogicScript.coinsval-=20;
				}
				
				StartCoroutine (DisplayText ());
				Debug.Log ("****************box6dropped**********");
			}


		}
	}
	
	/// <summary>
	/// Each drop starts its own timer, so an earlier timer can hide the text during a later drop's
	/// three seconds.
	/// </summary>
	IEnumerator DisplayText()
	{
		boxDropText.SetActive (true);
		yield return new WaitForSeconds (3f);
		boxDropText.SetActive (false);
	}
	
}
