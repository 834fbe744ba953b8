/*
 * Chases the player-tagged object with a NavMesh agent and flashes red and blue lights until it
 * crashes. Update steers only while neither the shared PoliceManager.finish flag nor the local
 * explode flag is set. A crash into police or the player sets explode, disables the agent and
 * shows the explosion; hitting the player also sets finish from the player's health, which halts
 * every police car reading that manager.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using UnityScript.Lang;

[Serializable]
public class CarPolice : MonoBehaviour
{
	public NavMeshAgent agent;
	public GameObject target;
	public GameObject explosion;
	public bool explode;
	public GameObject redLight;
	public GameObject blueLight;
	public float timer = 0.5f;
	public PoliceManager policeManager;
	public Health car;
	
	public virtual void Start()
	{
		agent = (NavMeshAgent) gameObject.GetComponent(typeof(NavMeshAgent));
		car = (Health) GameObject.FindWithTag("Player").GetComponent(typeof(Health));
		policeManager = (PoliceManager) GameObject.Find("PoliceManager").GetComponent(typeof(PoliceManager));
		explosion.SetActive(false);
		blueLight.SetActive(true);
		redLight.SetActive(false);
	}
	
	public virtual void Update()
	{
		if( target == null )
			target = GameObject.FindWithTag("Player");

		// agent.enabled is checked because a collision disables the agent before this runs again.
		if( ! policeManager.finish && ! explode )
			navigate();
		else if( agent.enabled )
			agent.Stop();

		Timer();
		
		if( ! explode )
			PoliceLight();
	}
	public virtual void navigate()
	{
		if( policeManager.finish || explode )
			return;

		agent.Resume();
		agent.SetDestination(target.transform.position);
		
		if( ! agent.pathPending )
			if( ! ( agent.remainingDistance > agent.stoppingDistance ) )
			{
				// Inside stopping distance the car faces the target and halts, unless it still has
				// a path and is moving.
				if( agent.hasPath )
					if( agent.velocity.sqrMagnitude != 0 )
					{
						return;
					}
					
				gameObject.transform.LookAt(target.transform.position);
				agent.Stop();
			}
	}
	
	public virtual IEnumerator OnCollisionEnter( Collision collision )
	{
		if( collision.gameObject.tag == "Police" )
		{
			if( explosion )
				explosion.SetActive(true);
			explode = true;
			agent.enabled = false;
			// Running as a coroutine lets the explosion stay visible for three seconds before it
			// is destroyed.
			yield return new WaitForSeconds(3);
			UnityEngine.Object.Destroy(explosion);
		}
		else if( collision.gameObject.tag == "Player" )
		{
			if( explosion )
				explosion.SetActive(true);
			explode = true;
			agent.enabled = false;
			
			if( car.health <= 0 )
				policeManager.finish = true;
			else
				policeManager.finish = false;
			
			yield return new WaitForSeconds(3);
			UnityEngine.Object.Destroy(explosion);
		}
		
	}
	
	public virtual void PoliceLight()
	{
		if( timer >= 0 )
		{
			redLight.SetActive(false);
			blueLight.SetActive(true);
		}
		else if( timer < 0 )
		{
			blueLight.SetActive(false);
			redLight.SetActive(true);
		}
	}
	
	public virtual void Timer()
	{
		// timer falls from 0.5 to -0.5 and then resets, giving about half a second of blue
		// followed by half a second of red.
		timer -= Time.deltaTime;
		
		if( timer <= - 0.5f )
			timer = 0.5f;

	}
	
}
