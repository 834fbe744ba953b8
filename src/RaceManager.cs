using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
 
 
[Serializable]
 
public class RaceManager : MonoBehaviour
{
	public bool finish;
	public bool dodaj = true;
	public GameObject finishMenu;
	public GameObject[] checkPoint;
	public GameObject currentCheckPoint;
	public float timer;
	public int intCheckPoint;
	public int maxCheckPoint;
	public int score;
	public int intLap;
	public int maxLap;
	public int i = 0;
	public Text lapTxt;
	public Text BestTxt;
	public Text timerTxt_update;
	public Text timerTxt;
	public Text scoreTxt;
	public Manager manager;

	/// <summary>
	/// Needs at least one checkpoint; the first one to reach is index 0.
	/// </summary>
	public virtual void Start()
	{
		manager = (Manager) GameObject.Find("Manager").GetComponent(typeof(Manager));
		finishMenu.SetActive(false);
		currentCheckPoint = checkPoint[i];
	}

	public virtual void Update()
	{
		lapTxt.text = "Lap " + intLap + " / " + maxLap;
		BestTxt.text = "Best: " + manager.bestTime_1;
		timerTxt_update.text = timer.ToString();
		// Finish restarts every frame after the last lap; dodaj keeps the score from being added
		// more than once.
		if (intLap >= maxLap)
			StartCoroutine(Finish());
		else
			timer += Time.deltaTime;
	}

	/// <summary>
	/// Checkpoints are passed in array order and wrap to 0, so every lap needs the same sequence.
	/// </summary>
	public virtual void ChangeCheckPoint()
	{
		if (i < checkPoint.Length - 1)
			i++;
		else
			i = 0;
		currentCheckPoint = checkPoint[i];
	}

	public virtual IEnumerator Finish()
	{
		yield return new WaitForSeconds(2);
		// Only the first run judges the time; a later one would meet the best that it just saved.
		if (!dodaj)
			yield break;
		finish = true;
		// A time below the stored best is saved as the new best time and scores 3500; an equal or
		// higher time scores 1500.
		if (timer < manager.bestTime_1)
		{
			PlayerPrefs.SetFloat("BestTime", timer);
			score = 3500;
		}
		else
			score = 1500;
		if (dodaj)
			manager.score = manager.score + score;
		dodaj = false;
		PlayerPrefs.SetInt("Score", manager.score);
		timerTxt.text = "Time: " + timer;
		scoreTxt.text = "Score: " + score;
		finishMenu.SetActive(true);
	}
}
