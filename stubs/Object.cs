// Stand-in for the Unity engine: its objects, components and behaviours, as far as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		// Destroyed at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj != null)
				Engine.destroys.Add(obj);
		}

		// Keeps the object, or the object of a component, through level loads.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)method.Invoke(this, new[] { value }));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation;

		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		internal bool kept;

		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent("Transform");
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return (Transform)components[0]; } }

		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		// The first active object of that name.
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.activeSelf && o.name == name);
		}

		// A component of the engine or of the game's scripts, by its class name; it is woken at once.
		public Component AddComponent(string className)
		{
			Type type = null;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				type = type ?? assembly.GetType(className) ?? assembly.GetType("UnityEngine." + className);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			// Copied once here, so a later rename of the object is not followed, unlike Unity,
			// where a component's name is its object's.
			component.name = name;
			components.Add(component);
			Engine.Send(component, "Awake");
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}
	}
}
