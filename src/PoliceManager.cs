/*
 * Runs one police-chase challenge. Each frame it advances the timer while the run is neither
 * finished nor complete, copies the car's counts of destroyed things and collected packs, and
 * checks the challenge that Manager's counter selects for the current map. Meeting the goal sets
 * complet and nextChallenge; this swaps the restart button for the next button and, after three
 * seconds, shows the menu and adds the score to the saved total. Menu, NextBut and CheckNewCar
 * then raise and save the map's counter before loading a scene, so progress is stored only when
 * the scene is left through them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
 
 
[Serializable]
 
public class PoliceManager : MonoBehaviour
{
	public bool finish;
	/// <summary>
	/// Cleared by the first MenuFinish that finishes waiting, so the score is added once and the
	/// menu is forced open once.
	/// </summary>
	public bool dodaj = true;
	/// <summary>
	/// Set together with complet when a goal is met. Menu, NextBut and CheckNewCar read it to
	/// decide whether to raise the map's challenge counter, and then clear it.
	/// </summary>
	public bool nextChallenge;
	public bool complet;
	public GameObject restartButton;
	public GameObject nextButton;
	public GameObject menu;
	public float timer;
	public int myTimer;
	public int score;
	public int scoreBuf;
	public Text timerTxt;
	public Text timerTxt_update;
	public Text scoreTxt;
	public Text infoText;
	public int thingsDestroyed;
	public int challengeCosts;
	public int challengeCollect;
	public GameObject moneyPref;
	public Manager manager;
	public CarControlJS car;

	/// <summary>
	/// Money packs are shown only for the collect challenges, indices 4, 6 and 9, of the current
	/// map's counter.
	/// </summary>
	public virtual void Start()
	{
		menu.SetActive(false);
		// The Manager object persists from the first scene through DontDestroyOnLoad; if it is
		// absent, GetComponent on the null result throws.
		manager = (Manager) GameObject.Find("Manager").GetComponent(typeof(Manager));
		car = (CarControlJS) GameObject.FindWithTag("Player").GetComponent(typeof(CarControlJS));
		complet = false;
		// sc1 uses numberOfChallenge; any other map name, not only sc2, uses
		// numberOfChallenge_Map2.
		if (manager.currentMap == "sc1" ? manager.numberOfChallenge == 4 || manager.numberOfChallenge == 6 || manager.numberOfChallenge == 9 : manager.numberOfChallenge_Map2 == 4 || manager.numberOfChallenge_Map2 == 6 || manager.numberOfChallenge_Map2 == 9)
			moneyPref.SetActive(true);
		else
			moneyPref.SetActive(false);
	}

	public virtual void Update()
	{
		// The score is the timer in hundredths, truncated: 12.345 s gives 1234.
		score = (int) (timer * 100);
		// While finished or complete, this starts a new MenuFinish coroutine every frame. The
		// dodaj flag lets only the first show the menu and add the score, so Continue can hide it.
		if (finish || complet)
			StartCoroutine(MenuFinish());
		else
			timer += Time.deltaTime;
		UpdateTextInRightCorner();
		NextOrRestart();
		timerTxt.text = timer.ToString();
		scoreTxt.text = "Score " + score;
		InfoTextUpdate();
		// These copies come after InfoTextUpdate, so the goal checks use the counts from the
		// previous frame.
		thingsDestroyed = car.thingsDestroyed;
		challengeCollect = car.challengeCollect;
		// Each destroyed thing is worth 350: 29 things give 10,150, which meets the 10,000 goal.
		challengeCosts = thingsDestroyed * 350;
	}

	public virtual IEnumerator MenuFinish()
	{
		// Every coroutine started while finished waits the full three seconds, so the menu appears
		// three seconds after the goal is first met.
		yield return new WaitForSeconds(3);
		if (!dodaj)
			yield break;
		menu.SetActive(true);
		if (dodaj)
			manager.score = manager.score + score;
		dodaj = false;
		// Stores the running total kept in Manager, which Manager.Update reloads every frame.
		PlayerPrefs.SetInt("Score", manager.score);
	}

	/// <summary>
	/// Leaves for the Menu scene, first raising and saving the current map's challenge counter if
	/// the challenge was passed; a map other than sc1 or sc2 changes nothing.
	/// </summary>
	public virtual void Menu()
	{
		if (nextChallenge)
		{
			if (manager.currentMap == "sc1")
			{
				manager.numberOfChallenge = manager.numberOfChallenge + 1;
				PlayerPrefs.SetInt("NumberOfChallenge", manager.numberOfChallenge);
			}
			if (manager.currentMap == "sc2")
			{
				manager.numberOfChallenge_Map2 = manager.numberOfChallenge_Map2 + 1;
				PlayerPrefs.SetInt("NumberOfChallenge_Map2", manager.numberOfChallenge_Map2);
			}
		}
		nextChallenge = false;
		Application.LoadLevel("Menu");
	}

	public virtual void NextBut()
	{
		if (nextChallenge)
		{
			if (manager.currentMap == "sc1")
			{
				manager.numberOfChallenge = manager.numberOfChallenge + 1;
				PlayerPrefs.SetInt("NumberOfChallenge", manager.numberOfChallenge);
			}
			if (manager.currentMap == "sc2")
			{
				manager.numberOfChallenge_Map2 = manager.numberOfChallenge_Map2 + 1;
				PlayerPrefs.SetInt("NumberOfChallenge_Map2", manager.numberOfChallenge_Map2);
			}
		}
		nextChallenge = false;
		// Reloads the running scene. After a pass this starts the next challenge, because Start
		// and InfoTextUpdate read the raised counter.
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Reloads the scene without touching the counters, so the same challenge is tried again.
	/// </summary>
	public virtual void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual void CheckNewCar()
	{
		if (nextChallenge)
		{
			if (manager.currentMap == "sc1")
			{
				manager.numberOfChallenge = manager.numberOfChallenge + 1;
				PlayerPrefs.SetInt("NumberOfChallenge", manager.numberOfChallenge);
			}
			if (manager.currentMap == "sc2")
			{
				manager.numberOfChallenge_Map2 = manager.numberOfChallenge_Map2 + 1;
				PlayerPrefs.SetInt("NumberOfChallenge_Map2", manager.numberOfChallenge_Map2);
			}
		}
		nextChallenge = false;
		// Same counter update as Menu, then loads the Chellange_Car scene.
		Application.LoadLevel("Chellange_Car");
	}

	public virtual void InfoTextUpdate()
	{
		// Only the _Police game type shows challenge text or can complete a challenge; for other
		// types complet stays false and the timer keeps running.
		if (manager.typeGame == "_Police")
		{
			if (manager.currentMap == "sc1")
			{
				// The index must be 0 to 9; after challenge 10 is passed the counter becomes 10,
				// which lies past the filled entries, so no text is read.
				if (manager.numberOfChallenge < 10)
					infoText.text = (string) manager.textOfChallenge[manager.numberOfChallenge];
				// Once the goal holds, the message overwrites the text read above in the same
				// frame, and complet stays true until the scene is reloaded.
				if (manager.numberOfChallenge == 0 && timer >= 15)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge == 1 && thingsDestroyed >= 15)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge == 2 && timer >= 30)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				// challengeCosts is thingsDestroyed * 350, so 5000 needs at least 15 destroyed things.
				if (manager.numberOfChallenge == 3 && challengeCosts >= 5000)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge == 4 && challengeCollect >= 3)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge == 5 && timer >= 45)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge == 6 && challengeCollect >= 5)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge == 7 && challengeCosts >= 10000)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge == 8 && timer >= 60)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge == 9 && challengeCollect >= 7)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
			}
			else if (manager.currentMap == "sc2")
			{
				// Same scheme as sc1 with higher targets. For example, challenge 0 needs 45 s and
				// challenge 7 needs costs of 15,000, which takes 43 destroyed things.
				if (manager.numberOfChallenge_Map2 < 10)
					infoText.text = (string) manager.textOfChallenge_Map2[manager.numberOfChallenge_Map2];
				if (manager.numberOfChallenge_Map2 == 0 && timer >= 45)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge_Map2 == 1 && thingsDestroyed >= 25)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge_Map2 == 2 && timer >= 60)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge_Map2 == 3 && challengeCosts >= 10000)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge_Map2 == 4 && challengeCollect >= 5)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge_Map2 == 5 && timer >= 75)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge_Map2 == 6 && challengeCollect >= 7)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge_Map2 == 7 && challengeCosts >= 15000)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge_Map2 == 8 && timer >= 90)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
				if (manager.numberOfChallenge_Map2 == 9 && challengeCollect >= 9)
				{
					infoText.text = "Challenge complet. You can finish your chase.";
					complet = true;
					nextChallenge = true;
				}
			}
		}
	}

	/// <summary>
	/// Picks the progress readout for the kind of challenge: time for survive goals, a count
	/// against the target for destroy goals, costs for cost goals and packs for collect goals. A
	/// counter of 10 or more matches no case and leaves the previous text.
	/// </summary>
	public virtual void UpdateTextInRightCorner()
	{
		if (manager.currentMap == "sc1")
		{
			if (manager.numberOfChallenge == 0 || manager.numberOfChallenge == 2 || manager.numberOfChallenge == 5 || manager.numberOfChallenge == 8)
				timerTxt_update.text = "Time:" + timer;
			if (manager.numberOfChallenge == 1)
				timerTxt_update.text = thingsDestroyed + " / 15";
			if (manager.numberOfChallenge == 3 || manager.numberOfChallenge == 7)
				timerTxt_update.text = "Costs: " + challengeCosts;
			if (manager.numberOfChallenge == 4 || manager.numberOfChallenge == 6 || manager.numberOfChallenge == 9)
				timerTxt_update.text = "Pack: " + challengeCollect;
		}
		if (manager.currentMap == "sc2")
		{
			if (manager.numberOfChallenge_Map2 == 0 || manager.numberOfChallenge_Map2 == 2 || manager.numberOfChallenge_Map2 == 5 || manager.numberOfChallenge_Map2 == 8)
				timerTxt_update.text = "Time:" + timer;
			if (manager.numberOfChallenge_Map2 == 1)
				timerTxt_update.text = thingsDestroyed + " / 25";
			if (manager.numberOfChallenge_Map2 == 3 || manager.numberOfChallenge_Map2 == 7)
				timerTxt_update.text = "Costs: " + challengeCosts;
			if (manager.numberOfChallenge_Map2 == 4 || manager.numberOfChallenge_Map2 == 6 || manager.numberOfChallenge_Map2 == 9)
				timerTxt_update.text = "Pack: " + challengeCollect;
		}
	}

	/// <summary>
	/// Called every frame: before the goal only restart is offered, and after it only next.
	/// </summary>
	public virtual void NextOrRestart()
	{
		if (!complet)
		{
			restartButton.SetActive(true);
			nextButton.SetActive(false);
		}
		else
		{
			restartButton.SetActive(false);
			nextButton.SetActive(true);
		}
	}

	/// <summary>
	/// Hides the finish menu without leaving the scene; the timer stays stopped while complet is
	/// true.
	/// </summary>
	public virtual void ContinueButton()
	{
		menu.SetActive(false);
	}
}
