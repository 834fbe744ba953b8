/*
 * Holds hit points; Awake records the inspector value as startHealth.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Health : MonoBehaviour
{
	public int health;
	public int startHealth;
	
	public virtual void Awake()
	{
		startHealth = health;
	}
	
}
