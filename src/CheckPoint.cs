/*
 * Trigger volume for the race. When the player touches it while it is the RaceManager's current
 * checkpoint, the manager advances to the next one; any other touch is only logged.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
 
 
[Serializable]
 
public class CheckPoint : MonoBehaviour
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
				Debug.Log("CheckPoint");
				manager.ChangeCheckPoint();
			}
			else
				Debug.Log("Oszust");
		}
	}
}
