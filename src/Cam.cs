/*
 * Follows the player-tagged object each frame on x and z, with y fixed at zero; the player is
 * found once at start.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Cam : MonoBehaviour
{
	public Transform player;
	
	public virtual void Start()
	{
		player = GameObject.FindWithTag("Player").transform;
	}
	
	public virtual void Update()
	{
		transform.position = new Vector3( player.transform.position.x, 0, player.transform.position.z );
	}
	
}
