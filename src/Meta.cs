/*
 * Finish-line trigger. When the player reaches it as the current checkpoint, it adds a lap, capped
 * at maxLap, and advances the checkpoint; RaceManager ends the race once intLap reaches maxLap.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
 
 
[Serializable]
 
public class Meta : MonoBehaviour
{
	public RaceManager manager;

	public virtual void Start()
	{
		manager = (RaceManager) GameObject.Find("RaceManager").GetComponent(typeof(RaceManager));
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			if (manager.currentCheckPoint == gameObject)
			{
				if (manager.intLap < manager.maxLap)
					manager.intLap = manager.intLap + 1;
				manager.ChangeCheckPoint();
			}
			else
				Debug.Log("Oszust");
		}
	}
}
