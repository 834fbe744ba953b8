/*
 * Holds game state that persists between scenes. On Awake it fills the challenge texts for both
 * maps, survives scene loads and opens the Menu scene. Each frame it reloads the challenge
 * counters, score and best time from PlayerPrefs, so the saved values overwrite any in-memory
 * change made since the last save.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
 
 
[Serializable]
 
[RequireComponent(typeof(AudioSource))]

public class Manager : MonoBehaviour
{
	public string typeGame;
	public string currentMap;
	public GameObject currentCar;
	public CarControlJS currentCarScript;
	public int score;
	public float bestTime_1 = 60;
	/// <summary>
	/// Index 0 to 9 into textOfChallenge for map sc1; PoliceManager raises it when a challenge is
	/// passed.
	/// </summary>
	public int numberOfChallenge = 0;
	public int numberOfChallenge_Map2 = 0;
	public UnityScript.Lang.Array textOfChallenge = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array textOfChallenge_Map2 = new UnityScript.Lang.Array();
	public GameObject[] Car;

	public virtual void Awake()
	{
		FillArray_1();
		FillArray_2();
		// Kept across scene loads so that RaceManager, PoliceManager, SM and SliderHealth in later
		// scenes can find it by name.
		DontDestroyOnLoad(gameObject);
		Application.LoadLevel("Menu");
	}

	public virtual void Update()
	{
		// A missing key reads as 0, so a fresh install starts at challenge 0; the best time to beat
		// starts at 60.
		numberOfChallenge = PlayerPrefs.GetInt("NumberOfChallenge");
		numberOfChallenge_Map2 = PlayerPrefs.GetInt("NumberOfChallenge_Map2");
		score = PlayerPrefs.GetInt("Score");
		bestTime_1 = PlayerPrefs.GetFloat("BestTime", 60);
	}
		
	/// <summary>
	/// The entry order must match the challenge checks in PoliceManager.InfoTextUpdate, which reads
	/// the text at the current counter's index.
	/// </summary>
	public virtual void FillArray_1()
	{
		textOfChallenge[0] = "1/10. Survive 15 s.";
		textOfChallenge[1] = "2/10. Destroy 15 things.";
		textOfChallenge[2] = "3/10. Survive 30 s.";
		textOfChallenge[3] = "4/10. Cost chase > 5000$.";
		textOfChallenge[4] = "5/10. Collect every pack of money (3).";
		textOfChallenge[5] = "6/10. Survive 45 s.";
		textOfChallenge[6] = "7/10. Collect every pack of money (5).";
		textOfChallenge[7] = "8/10. Cost chase > 10,000$.";
		textOfChallenge[8] = "9/10. Survive 60 s.";
		textOfChallenge[9] = "10/10. Collect every pack of money (7).";
	}

	public virtual void FillArray_2()
	{
		textOfChallenge_Map2[0] = "1/10. Survive 45 s.";
		textOfChallenge_Map2[1] = "2/10. Destroy 25 things.";
		textOfChallenge_Map2[2] = "3/10. Survive 60 s.";
		textOfChallenge_Map2[3] = "4/10. Cost chase > 10,000$.";
		textOfChallenge_Map2[4] = "5/10. Collect every pack of money (5).";
		textOfChallenge_Map2[5] = "6/10. Survive 75 s.";
		textOfChallenge_Map2[6] = "7/10. Collect every pack of money (7).";
		textOfChallenge_Map2[7] = "8/10. Cost chase > 15,000$.";
		textOfChallenge_Map2[8] = "9/10. Survive 90 s.";
		textOfChallenge_Map2[9] = "10/10. Collect every pack of money (9).";
	}
}
