/*
 * Each frame, places this object under one wheel, at the ground contact or at full suspension
 * drop, and toggles the skid-mark and smoke objects from the wheel's sideways slip and the player
 * car's speed.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
 
 
[Serializable]
 
public class SkidMarks : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;
	public GameObject skidMarkPrefab;
	public GameObject smokePrefab;
	public SM sm;
	public CarControlJS car;

	public virtual void Awake()
	{
		sm = (SM) GameObject.Find("sm").GetComponent(typeof(SM));
		car = (CarControlJS) GameObject.FindWithTag("Player").GetComponent(typeof(CarControlJS));
	}

	public virtual void Start()
	{
		skidMarkPrefab.gameObject.active = false;
	}

	public virtual void Update()
	{
		Vector3 pos = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		// The ray spans suspension travel plus radius; a hit puts this object one radius above the
		// contact point.
		if (Physics.Raycast(pos, -CorrespondingCollider.transform.up, out RaycastHit hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
			transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		else
			transform.position = pos - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		CorrespondingCollider.GetGroundHit(out WheelHit CorrespondingGroundHit);
		// At speed 10 or less, skid marks show regardless of slip; above 10 they follow slip, and
		// a slip of exactly 0.1 changes nothing.
		if (Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 0.1f || !(car.currentSpeed > 10))
			skidMarkPrefab.gameObject.active = true;
		else if (Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) < 0.1f)
			skidMarkPrefab.gameObject.active = false;
		// Smoke shows only for speeds above 2 and below 18.
		if (car.currentSpeed < 18 && !(car.currentSpeed <= 2))
			smokePrefab.gameObject.active = true;
		else
			smokePrefab.gameObject.active = false;
	}
}
