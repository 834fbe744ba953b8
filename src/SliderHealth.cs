/*
 * Shows the player's Health on a slider shaded from ZeroColor to FullColor by the health fraction.
 * For the car named Samochod_6, a second slider fills over 7 seconds and adds one health point
 * each time it fills.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
 
 
[Serializable]
 
public class SliderHealth : MonoBehaviour
{
	public Slider m_Slider;
	public GameObject newLife_Holder;
	public Slider newLife_Slider;
	public Image FillImage;
		
	public Image FillImage_NewLifeSlider;
		
	public Color FullColor = Color.green;
		
	public Color ZeroColor = Color.red;
	
	public Text lifeInt;
	public float timer;
	public Health hp;
	public Manager manager;

	public virtual void Start()
	{
		manager = (Manager) GameObject.Find("Manager").GetComponent(typeof(Manager));
		hp = (Health) GameObject.FindWithTag("Player").GetComponent(typeof(Health));
		m_Slider.maxValue = hp.startHealth;
		newLife_Slider.enabled = false;
		newLife_Holder.SetActive(false);
	}

	public virtual void Update()
	{
		m_Slider.value = hp.health;
		if (hp.health >= 0)
			lifeInt.text = hp.health.ToString();
		// At health 30 of 100, t is 0.3, giving a colour 30% of the way from ZeroColor to
		// FullColor; Lerp clamps t, so negative health shows ZeroColor.
		FillImage.color = Color.Lerp(ZeroColor, FullColor, (float) hp.health / hp.startHealth);
		CheckIfSpecialCar();
	}

	public virtual void CheckIfSpecialCar()
	{
		if (manager.currentCar.name == "Samochod_6" && hp.health < hp.startHealth)
		{
			newLife_Slider.enabled = true;
			FillImage_NewLifeSlider.color = FullColor;
			newLife_Holder.SetActive(true);
			newLife_Slider.maxValue = 7;
			newLife_Slider.value = timer;
			if (hp.health < hp.startHealth)
				TimerClock();
		}
		else
			newLife_Holder.SetActive(false);
	}

	public virtual void TimerClock()
	{
		// Regeneration runs only while health is below startHealth; the timer carries across
		// frames and restarts at 0 after each point.
		if (!(timer >= 7))
			timer += Time.deltaTime;
		if (timer >= 7)
		{
			hp.health = hp.health + 1;
			timer = 0;
		}
	}
}
