/*
 * Drives a four-wheeled physics car from keyboard axes or on-screen button flags, copies wheel
 * collider poses onto tire meshes, and sets engine pitch from speed. Each physics step runs Drive
 * and then MobileDrive, so a pressed on-screen button overrides keyboard torque or steering for
 * that step; speed is then measured and damped. Each contact with police costs one point from the
 * attached Health, and at zero the car is marked finished, which blocks button input and locks all
 * four brakes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(Rigidbody))]
public class CarControlJS : MonoBehaviour
{
	/// <summary>
	/// Indices 0 and 1 are the steered wheels; AlignWheels pairs wheels[i] with tires[i], so both
	/// arrays need at least four entries.
	/// </summary>
	public WheelCollider[] wheels = new WheelCollider[4];
	public GameObject[] tires = new GameObject[4];
	public Vector3 centerOfGravity;
	private GUITexture gasPedal;
	private GUITexture brakePedal;
	private GUITexture leftPedal;
	private GUITexture rightPedal;
	public float maxTorque = 200;
	public float maxTorqueControl = 200;
	public float maxReverseTorque = 50;
	public float handBrakeTorque = 500;
	public float maxSteer = 7;
	public float maxSteerControl = 7;
	public bool mobileInput;
	public float[] GearRatio;
	private int throttleInput;
	private int steerInput;
	private bool reversing;
	public float currentSpeed;
	public float maxSpeed = 40;
	public float maxSpeedControl = 40;
	private int gear;
	public bool finished;
	public int speedLevel;
	public int accelerationLevel;
	public int controlLevel;
	public int thingsDestroyed;
	public int challengeCollect;
	public GameObject explosion;
	public SM mobileControls;
	private PoliceManager policeManager;
	private RaceManager raceManager;
	public Health carHealth;
	
	public virtual void Start()
	{
		finished = false;
		if( policeManager )
			policeManager = (PoliceManager) GameObject.Find("PoliceManager").GetComponent(typeof(PoliceManager));
		
		if( raceManager )
			raceManager = (RaceManager) GameObject.Find("RaceManager").GetComponent(typeof(RaceManager));
		
		carHealth = (Health) gameObject.GetComponent(typeof(Health));
		explosion.SetActive(false);
		speedLevel = PlayerPrefs.GetInt("SpeedLevel");
		accelerationLevel = PlayerPrefs.GetInt("AccelerationLevel");
		controlLevel = PlayerPrefs.GetInt("ControlLevel");
		mobileControls = (SM) GameObject.Find("sm").GetComponent(typeof(SM));
		// Replaces the computed centre of mass with the inspector value, given in the body's local
		// space.
		GetComponent<Rigidbody>().centerOfMass = centerOfGravity;
	}
	
	public virtual void FixedUpdate()
	{
		Drive();
		MobileDrive();
		AlignWheels();
		CalculateAndCapSpeed();
	}
	
	public virtual void Update()
	{
		EngineSound();
	}
	
	public virtual void AlignWheels()
	{
		for (int  i = 0; i < 4; i++)
		{
			wheels[i].GetWorldPose(out var vec, out var quat);
			tires[i].transform.position = vec;
			tires[i].transform.rotation = quat;
		}
	}
	
	public virtual void CalculateAndCapSpeed()
	{
		// 2.2369363 converts metres per second to miles per hour, so 10 m/s gives about 22.4.
		currentSpeed = GetComponent<Rigidbody>().velocity.magnitude * 2.2369363f;
		var localVel = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
		
		// Above the top speed, or when reversing faster than maxReverseTorque read as mph,
		// velocity is cut by 1% each physics step rather than clamped; at 50 steps per second
		// about 40% is lost per second.
		if( currentSpeed > maxSpeed || ! ( localVel.z * 2.2369363f >= - maxReverseTorque ) )
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity * 0.99f;
		
		// Backward drift slower than 0.1 m/s still counts as moving forward.
		if( ! ( localVel.z >= - 0.1f ) )
			reversing = true;
		else
			reversing = false;
	}
	
	public virtual void Drive()
	{
		if( mobileInput )
			return;
		
		
		// All four wheels get drive torque; the axis runs from -1 to 1, so holding back fully
		// gives -maxTorque and drives in reverse.
		wheels[0].motorTorque = maxTorque * Input.GetAxis("Vertical");
		wheels[1].motorTorque = maxTorque * Input.GetAxis("Vertical");
		wheels[2].motorTorque = maxTorque * Input.GetAxis("Vertical");
		wheels[3].motorTorque = maxTorque * Input.GetAxis("Vertical");
		wheels[0].steerAngle = maxSteer * Input.GetAxis("Horizontal");
		wheels[1].steerAngle = maxSteer * Input.GetAxis("Horizontal");

	}
	
	public virtual void MobileDrive()
	{
		// When both buttons are held, gas wins over brake and right over left; the brake button
		// applies full negative motor torque rather than setting brakeTorque. With no button held,
		// the values from Drive stay in place.
		if(mobileControls.gaz && !finished)
		{
			wheels[0].motorTorque = maxTorque * 1;
			wheels[1].motorTorque = maxTorque * 1;
			wheels[2].motorTorque = maxTorque * 1;
			wheels[3].motorTorque = maxTorque * 1;
		}
		else
		{
			if(mobileControls.hamulec && !finished)
			{
				wheels[0].motorTorque = maxTorque * -1;
				wheels[1].motorTorque = maxTorque * -1;
				wheels[2].motorTorque = maxTorque * -1;
				wheels[3].motorTorque = maxTorque * -1;
			}
		}
		
		if(mobileControls.prawo && !finished)
		{
			wheels[0].steerAngle = maxSteer * 1;
			wheels[1].steerAngle = maxSteer * 1;
		}
		else
		{
			if(mobileControls.lewo && !finished)
			{
				wheels[0].steerAngle = maxSteer * -1;
				wheels[1].steerAngle = maxSteer * -1;
			}
		}

	}
	
	/// <summary>
	/// Picks the first GearRatio entry above currentSpeed, or the last one, so entries must ascend.
	/// Pitch is the fraction through that band plus 0.8: with {20, 40, 60} at 30 mph, gear 1 gives
	/// 0.5 + 0.8 = 1.3.
	/// </summary>
	public virtual void EngineSound()
	{
		int i = 0;
		for( ; i < GearRatio.Length - 1; i++ )
			if( ! ( GearRatio[ i ] <= currentSpeed ) )
				break;

		float minGear = 0;
		float maxGear = 0;
		if( i == 0 )
			minGear = 0;
		else
			minGear = GearRatio[ i - 1 ];
		
		maxGear = GearRatio[ i ];
		var pitchValue = (currentSpeed - minGear) / (maxGear - minGear) + 0.8f;
		GetComponent<AudioSource>().pitch = pitchValue;
		gear = i;
	}
	
	public virtual void OnCollisionEnter( Collision collision )
	{
		if( collision.gameObject.tag == "Police" )
		{
			Debug.Log("nonono");
			// Every new contact with a police-tagged body costs one point, and the zero check
			// below runs again on each later contact.
			carHealth.health = carHealth.health - 1;
			
			if( carHealth.health<=0 )
			{
				finished = true;
				explosion.SetActive(true);
				Debug.Log("Koniec");
				// brakeTorque is not cleared anywhere in this class, so the car stays braked after
				// it is destroyed.
				wheels[0].brakeTorque = handBrakeTorque;
				wheels[1].brakeTorque = handBrakeTorque;
				wheels[2].brakeTorque = handBrakeTorque;
				wheels[3].brakeTorque = handBrakeTorque;
			}
		}
		
		if( collision.gameObject.tag == "ThingsToDestroy" )
			thingsDestroyed++;
		
	}
	
	public virtual void OnTriggerEnter( Collider col )
	{
		if( col.gameObject.tag == "Money" )
		{
			UnityEngine.Object.Destroy(col.gameObject);
			// Counts each money pickup touched; the pickup object is destroyed as it is counted.
			challengeCollect++;
		}
		
	}
	
}
