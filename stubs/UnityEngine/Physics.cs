// Stand-in for the Unity engine (not Unity): plain physics on open, flat ground. A Rigidbody moves by
// its velocity, its wheels' motor torque pushes it along its forward axis and their brake torque slows
// it to a stop; there is no ground geometry to hit. Contacts come from the host.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class Collision
	{
		public readonly GameObject gameObject;

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public struct WheelHit
	{
		public float sidewaysSlip;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public Vector3 centerOfMass;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float steerAngle;
		public float brakeTorque;
		public Vector3 center;
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;

		public void GetWorldPose(out Vector3 pos, out Quaternion quat)
		{
			pos = transform.position;
			quat = transform.rotation;
		}

		// The sideways slip is the body's speed across the wheel's heading, which steerAngle turns.
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = default(WheelHit);
			Rigidbody body = null;
			for (var t = transform; body == null && t != null; t = t.parent)
				body = t.GetComponent<Rigidbody>();
			if (body == null)
				return false;
			var local = transform.InverseTransformDirection(body.velocity);
			double angle = steerAngle * Math.PI / 180;
			hit.sidewaysSlip = (float) (local.x * Math.Cos(angle) - local.z * Math.Sin(angle));
			return true;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			return false;
		}

		internal static void Step(List<GameObject> active)
		{
			const float dt = 0.02f;
			foreach (var body in active.Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null))
			{
				float push = 0, brake = 0;
				foreach (var wheel in SceneManager.Tree(body.gameObject).Where(active.Contains).Select(g => g.GetComponent<WheelCollider>()).Where(w => w != null))
				{
					push += wheel.motorTorque / wheel.radius;
					brake += wheel.brakeTorque / wheel.radius;
				}
				var velocity = body.velocity + body.transform.forward * (push / body.mass * dt);
				float speed = velocity.magnitude, slow = brake / body.mass * dt;
				body.velocity = speed > slow ? velocity * ((speed - slow) / speed) : Vector3.zero;
				body.transform.position += body.velocity * dt;
			}
			foreach (var agent in active.Select(g => g.GetComponent<NavMeshAgent>()).Where(a => a != null && a.enabled))
				agent.Move(dt);
		}
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
	}

	public class GUITexture : Behaviour
	{
	}
}

namespace UnityEngine.AI
{
	// Plain navigation on open ground: straight toward the destination, halting within stoppingDistance.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool pathPending;
		public bool hasPath;
		public Vector3 velocity;
		Vector3 destination;
		bool stopped;

		public float remainingDistance => hasPath ? (destination - transform.position).magnitude : 0;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		// A disabled agent only reports an error, as in Unity.
		public void Stop()
		{
			if (!enabled)
			{
				Debug.Log("Error: Stop called on a disabled NavMeshAgent of " + gameObject.name);
				return;
			}
			stopped = true;
			velocity = Vector3.zero;
		}

		public void Resume()
		{
			stopped = false;
		}

		internal void Move(float dt)
		{
			float left = remainingDistance - stoppingDistance;
			if (stopped || left <= 0)
			{
				velocity = Vector3.zero;
				return;
			}
			var way = destination - transform.position;
			velocity = way * (speed / way.magnitude);
			transform.position += way * (Math.Min(speed * dt, left) / way.magnitude);
		}
	}
}
