/*
 * Spawns the car chosen in Manager at the spawn point on Awake, and holds four on-screen input
 * flags, lewo, prawo, gaz and hamulec, that the Push and Pop methods set and clear.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
 
 
[Serializable]
 
public class SM : MonoBehaviour
{
	public bool lewo;
	public bool prawo;
	public bool gaz;
	public bool hamulec;
	public Transform spawn;
	public Manager manager;

	public virtual void Awake()
	{
		manager = (Manager) GameObject.Find("Manager").GetComponent(typeof(Manager));
		Instantiate(manager.currentCar, spawn.transform.position, Quaternion.identity);
	}

	/// <summary>
	/// Push refuses while the opposing flag is set, so through these methods lewo and prawo are
	/// never both true, and likewise gaz and hamulec.
	/// </summary>
	public virtual void LewoPush()
	{
		if (!prawo && !lewo)
			lewo = true;
	}

	public virtual void LewoPop()
	{
		if (lewo)
			lewo = false;
	}

	public virtual void PrawoPush()
	{
		if (!lewo && !prawo)
			prawo = true;
	}

	public virtual void PrawoPop()
	{
		if (prawo)
			prawo = false;
	}

	public virtual void GazPush()
	{
		if (!gaz && !hamulec)
			gaz = true;
	}

	public virtual void GazPop()
	{
		if (gaz)
			gaz = false;
	}

	public virtual void HamulecPush()
	{
		if (!hamulec && !gaz)
			hamulec = true;
	}

	public virtual void HamulecPop()
	{
		if (hamulec)
			hamulec = false;
	}
}
