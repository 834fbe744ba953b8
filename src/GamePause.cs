/*
 * Toggles a pause menu with escape by switching the global time scale between 0 and 1, and offers
 * resume, restart and exit buttons.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GamePause : MonoBehaviour
{
	public GameObject pauseMenu;
	public Manager manager;
	
	public virtual void Start()
	{
		manager = (Manager) GameObject.Find("Manager").GetComponent(typeof(Manager));
		pauseMenu.SetActive(false);
	}
	
	public virtual void Update()
	{
		if( Input.GetKeyDown("escape") )
			if( Time.timeScale != 0 )
			{
				Time.timeScale = 0;
				pauseMenu.SetActive(true);
			}
			else
			{
				Time.timeScale = 1.0f;
				pauseMenu.SetActive(false);
			}

	}
	
	public virtual void Resume()
	{
		Time.timeScale = 1.0f;
		pauseMenu.SetActive(false);
	}
	
	public virtual void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
		// Time.timeScale is global and survives scene loads, so it is reset here to keep the next
		// scene unpaused.
		Time.timeScale = 1.0f;
	}
	
	public virtual void Exit()
	{
		Application.LoadLevel("Menu");
		Time.timeScale = 1.0f;
	}
	
}
