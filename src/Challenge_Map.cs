/*
 * Lets the player pick one of two maps by storing its scene prefix on the shared Manager, which
 * Challenge_Car.Play later joins with the game type to load a scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class Challenge_Map : MonoBehaviour
{
	public Manager manager;
	public Text nrChallengeText;
	public Text nrChallengeText_Map2;
	
	public virtual void Start()
	{
		manager = (Manager) GameObject.Find("Manager").GetComponent(typeof(Manager));
	}
	
	public virtual void Update()
	{
		// GetKey is true on every frame escape is held, not only on the frame it is pressed.
		if( Input.GetKey("escape") )
			Application.LoadLevel("Menu");
		
		nrChallengeText.text = manager.numberOfChallenge + " / 10";
		nrChallengeText_Map2.text = manager.numberOfChallenge_Map2 + " / 10";
	}
	
	public virtual void SelectMap1()
	{
		manager.currentMap = "sc1";
		Application.LoadLevel("Chellange_Car");
	}
	
	public virtual void SelectMap2()
	{
		manager.currentMap = "sc2";
		Application.LoadLevel("Chellange_Car");
	}
	
}
