/*
 * Main-menu actions: Escape or Exit quits the application, Single loads the Single scene, and
 * RateThisGame opens a store page in the browser.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
 
 
[Serializable]
public class Menu : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)){			
			Application.Quit();
			Debug.Log( "Wyjscie" );
		}
 
 
 
 
	}

	public virtual void Single()
	{
		Application.LoadLevel("Single");
	}

	public virtual void Exit()
	{
		Application.Quit();
		Debug.Log( "Wyjscie" );
	}

	public virtual void RateThisGame()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.chasegame");
	}
}
