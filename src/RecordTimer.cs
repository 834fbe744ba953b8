/*
 * Shows a prompt at start, then hides it and adds up elapsed time only while the left mouse button
 * is held.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class RecordTimer : MonoBehaviour
{
	public Text info;
	public float timer;
	public float record = 20;
	public int yourCheckPoint;
	public int checkPoint = 3;
	
	public virtual void Start()
	{
		info.enabled = true;
		info.text = "Beat record";
	}
	
	public virtual void Update()
	{
		if( Input.GetMouseButton(0) )
		{
			info.enabled = false;
			// Time.deltaTime is scaled, so frames while the game is paused add nothing.
			timer += Time.deltaTime;
		}
	}
	
	public virtual void Finish()
	{
	}
	
}
