// Stand-in for the Unity engine (not Unity): objects, components, transforms and scripts, with
// only the members that src/ and host/ call. The player loop is in SceneManager.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False for null and for destroyed objects, as in Unity.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static void Destroy(Object obj)
		{
			SceneManager.Destroy((GameObject) obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject) target).keep = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return SceneManager.Instantiate((GameObject) original, position, rotation);
		}

		public static Object FindObjectOfType(Type type)
		{
			return SceneManager.Active().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		internal Object Copy() => (Object) MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal bool self = true, keep;
		internal readonly List<Component> components = new List<Component>();

		// A new object joins the loaded scene; the host turns one into a prefab with SceneManager.MakePrefab.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }

		// A destroyed object can't be used, as in Unity.
		public void SetActive(bool value)
		{
			if (destroyed)
				throw new MissingReferenceException(name + " was destroyed and is still used");
			self = value;
		}

		// The components named by RequireComponent are added first.
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null)
					AddComponent(required.type);
			var component = (Component) Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T) GetComponent(typeof(T));
		public Component[] GetComponents(Type type) => components.Where(type.IsInstanceOfType).ToArray();
		public static GameObject Find(string name) => SceneManager.Active().FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => SceneManager.Active().FirstOrDefault(g => g.tag == tag);

		// Calls the method on every script of this object that has it; the host sends contacts and clicks this way.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				SceneManager.Send(script, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			SceneManager.StartRoutine(this, routine, null, 0, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			SceneManager.StartRoutine(this, null, methodName, time, repeatRate);
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	// Position and rotation are kept relative to the parent; scale is always 1.
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform owner;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => owner;
			set
			{
				owner?.children.Remove(this);
				owner = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => owner == null ? localPosition : owner.TransformPoint(localPosition);
			set => localPosition = owner == null ? value : Quaternion.Inverse(owner.rotation) * (value - owner.position);
		}

		public Quaternion rotation
		{
			get => owner == null ? localRotation : owner.rotation * localRotation;
			set => localRotation = owner == null ? value : Quaternion.Inverse(owner.rotation) * value;
		}

		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformPoint(Vector3 position) => this.position + rotation * position;
		public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;

		// Turns about the vertical axis only, so the object stays upright.
		public void LookAt(Vector3 worldPosition)
		{
			var to = worldPosition - position;
			if (to.x != 0 || to.z != 0)
				rotation = Quaternion.AngleAxis((float) (Math.Atan2(to.x, to.z) * 180 / Math.PI), Vector3.up);
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}
}
