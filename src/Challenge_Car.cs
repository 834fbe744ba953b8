/*
 * Runs the car selection and tuning screen: lock state, purchase of locked cars, and paid upgrades
 * of speed, acceleration and control. The five lockable cars use the five slots of locked,
 * lockedPrize, lockedLife and lockedPictures, with car N in slot N-2, and a purchase is stored as
 * a prefs flag named car2 to car6. Selecting an unlocked car stores it on the shared Manager and
 * opens the Tuning panel; Update then refreshes its levels from prefs every frame and redraws
 * texts, sliders and lock icons. Upgrades deduct from manager.score, and upgrades and purchases
 * both write the reduced score to prefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class Challenge_Car : MonoBehaviour
{
	public Manager manager;
	public GameObject Tuning;
	public Text ScoreTxt;
	public Text ScoreTxt2;
	public int speedLevel;
	public int accelerationLevel;
	public int controlLevel;
	public Slider speedSlider;
	public Slider accelerationSlider;
	public Slider ctrlSlider;
	public Text speedTxt;
	public Text speedPrize;
	public Text accelerationTxt;
	public Text accelerationPrize;
	public Text controlTxt;
	public Text controlPrize;
	/// <summary>
	/// Buttons for cars 2 to 6; a tag of Locked marks a car as not yet bought.
	/// </summary>
	public GameObject[] locked;
	public int[] lockedPrize;
	public int[] lockedLife;
	public Sprite[] lockedPictures;
	public int prize;
	public GameObject lockedBut;
	public Sprite lockedPicture;
	public GameObject lockedPanel;
	public Text lockedTxt;
	/// <summary>
	/// Set to 3 * index - 3, so car 1 gives 0 and car 4 gives 9, stepping by three per car.
	/// </summary>
	public int itemOffset;
	public int lockedIndex;
	public int index;
	public string carName;
	public int car2;
	public int car3;
	public int car4;
	public int car5;
	public int car6;
	
	public virtual void Start()
	{
		manager = (Manager) GameObject.Find("Manager").GetComponent(typeof(Manager));
		Tuning.SetActive(false);
		lockedPanel.SetActive(false);
		// Unlock flags are read only here; a purchase made later in the session shows up because
		// BuyCar changes the button directly.
		car2 = PlayerPrefs.GetInt("car2");
		car3 = PlayerPrefs.GetInt("car3");
		car4 = PlayerPrefs.GetInt("car4");
		car5 = PlayerPrefs.GetInt("car5");
		car6 = PlayerPrefs.GetInt("car6");
	}
	
	public virtual void Update()
	{
		// Levels are read from prefs every frame with keys built from carName, so they replace the
		// values the SelectCar methods wrote, starting on the next frame.
		if( manager.currentCarScript )
		{
			manager.currentCarScript.speedLevel = PlayerPrefs.GetInt("SpeedLevel" + carName);
			manager.currentCarScript.accelerationLevel = PlayerPrefs.GetInt("AccelerationLevel" + carName);
			manager.currentCarScript.controlLevel = PlayerPrefs.GetInt("ControlLevel" + carName);
			speedLevel = manager.currentCarScript.speedLevel;
			accelerationLevel = manager.currentCarScript.accelerationLevel;
			controlLevel = manager.currentCarScript.controlLevel;
		}
		
		// Escape closes the tuning panel when it is open and leaves for the menu only when it is
		// closed.
		if( Input.GetKeyDown("escape") && ! Tuning.activeSelf )
			Application.LoadLevel("Menu");
		else
		{
			if( Input.GetKeyDown("escape") && Tuning.activeSelf )
				Tuning.SetActive(false);
		}

		ScoreTxt.text = manager.score.ToString();
		ScoreTxt2.text = "SCORE: " + manager.score;
		speedTxt.text = speedLevel.ToString();
		accelerationTxt.text = accelerationLevel.ToString();
		controlTxt.text = controlLevel.ToString();
		// The next upgrade costs (level + 1) * 2000: level 0 costs 2000 and level 9 costs 20000.
		speedPrize.text = " " + ( 1 + speedLevel ) * 2000;
		accelerationPrize.text = " " + ( 1 + accelerationLevel ) * 2000;
		controlPrize.text = " " + ( 1 + controlLevel ) * 2000;
		speedSlider.value = speedLevel;
		accelerationSlider.value = accelerationLevel;
		ctrlSlider.value = controlLevel;
		checkCar2();
		checkCar3();
		checkCar4();
		checkCar5();
		checkCar6();
		itemOffset = 3 * index - 3;
	}
	
	/// <summary>
	/// Car 1 has no lock check and can be selected whenever the purchase panel is closed.
	/// </summary>
	public virtual void SelectCar1()
	{
		if( ! lockedPanel.activeSelf )
		{
			manager.currentCar = manager.Car[0];
			manager.currentCarScript = (CarControlJS) manager.currentCar.GetComponent(typeof(CarControlJS));
			manager.currentCarScript.speedLevel = PlayerPrefs.GetInt("SpeedLevel_1");
			manager.currentCarScript.accelerationLevel = PlayerPrefs.GetInt("AccelerationLevel_1");
			manager.currentCarScript.controlLevel = PlayerPrefs.GetInt("ControlLevel_1");
			index = 1;
			Tuning.SetActive(true);
		}
		
		carName = manager.currentCar.name;
	}
	
	public virtual void SelectCar2()
	{
		// A locked car only opens the purchase panel and records which slot BuyCar should unlock;
		// the current car is left unchanged.
		if( locked[0].tag == "Locked" )
		{
			lockedPanel.SetActive(true);
			lockedTxt.text = "You have to unlocked this car.\nYou need some money:\n$ " + lockedPrize[0] + "\nThis car has health point: " + lockedLife[0];
			prize = lockedPrize[0];
			lockedBut = locked[0];
			lockedPicture = lockedPictures[0];
			lockedIndex = 0;
		}
		else
		{
			// While the purchase panel is open, unlocked cars cannot be selected either.
			if( ! lockedPanel.activeSelf )
			{
				manager.currentCar = manager.Car[1];
				manager.currentCarScript = (CarControlJS) manager.currentCar.GetComponent(typeof(CarControlJS));
				manager.currentCarScript.speedLevel = PlayerPrefs.GetInt("SpeedLevel_2");
				manager.currentCarScript.accelerationLevel = PlayerPrefs.GetInt("AccelerationLevel_2");
				manager.currentCarScript.controlLevel = PlayerPrefs.GetInt("ControlLevel_2");
				index = 2;
				Tuning.SetActive(true);
			}
		}
		
		// carName follows manager.currentCar, which still holds the previous car when a locked one
		// was clicked.
		carName = manager.currentCar.name;
	}
	
	public virtual void SelectCar3()
	{
		if( locked[1].tag == "Locked" )
		{
			lockedPanel.SetActive(true);
			lockedTxt.text = "You have to unlocked this car.\nYou need some money:\n$ " + lockedPrize[1] + "\nThis car has health point: " + lockedLife[1];
			prize = lockedPrize[1];
			lockedBut = locked[1];
			lockedPicture = lockedPictures[1];
			lockedIndex = 1;
		}
		else
		{
			if( ! lockedPanel.activeSelf )
			{
				manager.currentCar = manager.Car[2];
				manager.currentCarScript = (CarControlJS) manager.currentCar.GetComponent(typeof(CarControlJS));
				manager.currentCarScript.speedLevel = PlayerPrefs.GetInt("SpeedLevel_3");
				manager.currentCarScript.accelerationLevel = PlayerPrefs.GetInt("AccelerationLevel_3");
				manager.currentCarScript.controlLevel = PlayerPrefs.GetInt("ControlLevel_3");
				index = 3;
				Tuning.SetActive(true);
			}
		}
		
		carName = manager.currentCar.name;
	}
	
	public virtual void SelectCar4()
	{
		if( locked[2].tag == "Locked" )
		{
			lockedPanel.SetActive(true);
			lockedTxt.text = "You have to unlocked this car.\nYou need some money:\n$ " + lockedPrize[2] + "\nThis car has health point: " + lockedLife[2];
			prize = lockedPrize[2];
			lockedBut = locked[2];
			lockedPicture = lockedPictures[2];
			lockedIndex = 2;
		}
		else
		{
			if( ! lockedPanel.activeSelf )
			{
				manager.currentCar = manager.Car[3];
				manager.currentCarScript = (CarControlJS) manager.currentCar.GetComponent(typeof(CarControlJS));
				manager.currentCarScript.speedLevel = PlayerPrefs.GetInt("SpeedLevel_4");
				manager.currentCarScript.accelerationLevel = PlayerPrefs.GetInt("AccelerationLevel_4");
				manager.currentCarScript.controlLevel = PlayerPrefs.GetInt("ControlLevel_4");
				index = 4;
				Tuning.SetActive(true);
			}
		}
		
		carName = manager.currentCar.name;
	}
	
	public virtual void SelectCar5()
	{
		if( locked[3].tag == "Locked" )
		{
			lockedPanel.SetActive(true);
			lockedTxt.text = "You have to unlocked this car.\nYou need some money:\n$ " + lockedPrize[3] + "\nThis car has health point: " + lockedLife[3];
			prize = lockedPrize[3];
			lockedBut = locked[3];
			lockedPicture = lockedPictures[3];
			lockedIndex = 3;
		}
		else
		{
			if( ! lockedPanel.activeSelf )
			{
				manager.currentCar = manager.Car[4];
				manager.currentCarScript = (CarControlJS) manager.currentCar.GetComponent(typeof(CarControlJS));
				manager.currentCarScript.speedLevel = PlayerPrefs.GetInt("SpeedLevel_5");
				manager.currentCarScript.accelerationLevel = PlayerPrefs.GetInt("AccelerationLevel_5");
				manager.currentCarScript.controlLevel = PlayerPrefs.GetInt("ControlLevel_5");
				index = 5;
				Tuning.SetActive(true);
			}
		}
		
		carName = manager.currentCar.name;
	}
	
	public virtual void SelectCar6()
	{
		if( locked[4].tag == "Locked" )
		{
			lockedPanel.SetActive(true);
			lockedTxt.text = "You have to unlocked this car.\nYou need some money:\n$ " + lockedPrize[4] + "\nThis car has health point: " + lockedLife[4];
			prize = lockedPrize[4];
			lockedBut = locked[4];
			lockedPicture = lockedPictures[4];
			lockedIndex = 4;
		}
		else
		{
			if( ! lockedPanel.activeSelf )
			{
				manager.currentCar = manager.Car[5];
				manager.currentCarScript = (CarControlJS) manager.currentCar.GetComponent(typeof(CarControlJS));
				manager.currentCarScript.speedLevel = PlayerPrefs.GetInt("SpeedLevel_6");
				manager.currentCarScript.accelerationLevel = PlayerPrefs.GetInt("AccelerationLevel_6");
				manager.currentCarScript.controlLevel = PlayerPrefs.GetInt("ControlLevel_6");
				index = 6;
				Tuning.SetActive(true);
			}
		}
		
		carName = manager.currentCar.name;
	}
	
	public virtual void BuyCar()
	{
		if( manager.score >= prize )
		{
			PlayerPrefs.SetInt("Score", manager.score - prize);
			// Clearing the Locked tag lets the matching SelectCar method select this car on the
			// next click.
			lockedBut.tag = "Untagged";
			((Image) lockedBut.GetComponent(typeof(Image))).sprite = lockedPicture;
			lockedPanel.SetActive(false);
			// lockedIndex + 2 forms the flag key: index 0 writes "car2", matching checkCar2 and
			// locked[0].
			PlayerPrefs.SetInt("car" + (lockedIndex + 2), 1);
		}
		
	}
	
	public virtual void BackBuy()
	{
		lockedPanel.SetActive(false);
	}
	
	public virtual void Back()
	{
		Tuning.SetActive(false);
	}
	
	public virtual void Play()
	{
		Application.LoadLevel(manager.currentMap + manager.typeGame);
	}
	
	public virtual void Speed()
	{
		// Levels stop at 10; at level 3 the next step costs (3 + 1) * 2000 = 8000, and the score
		// must be at least that.
		if( speedLevel < 10 && manager.score >= 2000 * ( 1 + speedLevel ) )
		{
			manager.score = manager.score - 2000 * ( 1 + speedLevel );
			manager.currentCarScript.speedLevel = manager.currentCarScript.speedLevel + 1;
			PlayerPrefs.SetInt("Score", manager.score);
			// The pref key is the level name plus carName, the same key Update reads, so the new
			// level shows on the next frame.
			PlayerPrefs.SetInt("SpeedLevel" + carName, manager.currentCarScript.speedLevel);
		}
		
	}
	
	public virtual void Acceleration()
	{
		if( accelerationLevel < 10 && manager.score >= 2000 * ( 1 + accelerationLevel ) )
		{
			manager.score = manager.score - 2000 * ( 1 + accelerationLevel );
			manager.currentCarScript.accelerationLevel = manager.currentCarScript.accelerationLevel + 1;
			PlayerPrefs.SetInt("Score", manager.score);
			PlayerPrefs.SetInt("AccelerationLevel" + carName, manager.currentCarScript.accelerationLevel);
		}
		
	}
	
	public virtual void Control()
	{
		if( controlLevel < 10 && manager.score >= 2000 * ( 1 + controlLevel ) )
		{
			manager.score = manager.score - 2000 * ( 1 + controlLevel );
			manager.currentCarScript.controlLevel = manager.currentCarScript.controlLevel + 1;
			PlayerPrefs.SetInt("Score", manager.score);
			PlayerPrefs.SetInt("ControlLevel" + carName, manager.currentCarScript.controlLevel);
		}
		
	}
	
	public virtual void checkCar2()
	{
		// A flag of exactly 1 clears the Locked tag and swaps in the unlocked picture; checkCar3
		// to checkCar6 do the same for slots 1 to 4, and Update calls all five every frame.
		if( car2 == 1 )
		{
			locked[0].tag = "Untagged";
			((Image) locked[0].GetComponent(typeof(Image))).sprite = lockedPictures[0];
		}
		
	}
	
	public virtual void checkCar3()
	{
		if( car3 == 1 )
		{
			locked[1].tag = "Untagged";
			((Image) locked[1].GetComponent(typeof(Image))).sprite = lockedPictures[1];
		}
		
	}
	
	public virtual void checkCar4()
	{
		if( car4 == 1 )
		{
			locked[2].tag = "Untagged";
			((Image) locked[2].GetComponent(typeof(Image))).sprite = lockedPictures[2];
		}
		
	}
	
	public virtual void checkCar5()
	{
		if( car5 == 1 )
		{
			locked[3].tag = "Untagged";
			((Image) locked[3].GetComponent(typeof(Image))).sprite = lockedPictures[3];
		}
		
	}
	
	public virtual void checkCar6()
	{
		if( car6 == 1 )
		{
			locked[4].tag = "Untagged";
			((Image) locked[4].GetComponent(typeof(Image))).sprite = lockedPictures[4];
		}
		
	}
	
}
