// Stand-in for the Unity engine (namespace UnityEngine), which is not rebuilt here: only the members
// this project calls, plus the host's part that the example and the tests play (Host: components
// woken when added, frames with Start, Update and coroutines, level loads, and SendMessage by name).
// Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;
		internal bool m_bDestroyed;

		// False for null and for a destroyed object, as the engine's own objects compare.
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.m_bDestroyed;
		}

		// A GameObject takes its components with it; each behaviour gets OnDestroy first.
		public static void Destroy(Object obj)
		{
			if (!obj)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Component c in go.m_Components.ToArray())
				{
					Destroy(c);
				}
				Host.st_Objects.Remove(go);
			}
			else
			{
				MonoBehaviour mb = obj as MonoBehaviour;
				if (mb != null)
				{
					mb.Call("OnDestroy", null);
				}
				((Component)obj).gameObject.m_Components.Remove((Component)obj);
				Host.st_Behaviours.Remove(mb);
			}
			obj.m_bDestroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).m_bDontDestroyOnLoad = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public IEnumerator m_Enumerator;
			public float m_fWait;
			public int m_iFrame;
		}

		internal bool m_bStarted;
		List<Routine> m_Routines = new List<Routine>();

		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine();
			r.m_Enumerator = routine;
			if (Step(r))
			{
				m_Routines.Add(r);
			}
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)FindMethod(methodName).Invoke(this, null));
		}

		// Runs the routine to its next yield; a WaitForSeconds sets how long it sleeps.
		bool Step(Routine r)
		{
			if (!r.m_Enumerator.MoveNext())
			{
				return false;
			}
			WaitForSeconds wait = r.m_Enumerator.Current as WaitForSeconds;
			r.m_fWait = wait != null ? wait.m_fSeconds : 0f;
			r.m_iFrame = Time.frameCount;
			return true;
		}

		// The frame a routine yielded in does not count towards its wait.
		internal void RunCoroutines()
		{
			foreach (Routine r in m_Routines.ToArray())
			{
				if (r.m_iFrame == Time.frameCount)
				{
					continue;
				}
				r.m_fWait -= Time.deltaTime;
				if (r.m_fWait <= 0f && this && !Step(r))
				{
					m_Routines.Remove(r);
				}
			}
		}

		MethodInfo FindMethod(string methodName)
		{
			return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		// Calls the named method when this behaviour has it, with the argument when it takes one.
		internal void Call(string methodName, object value)
		{
			MethodInfo method = FindMethod(methodName);
			if (method != null)
			{
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_bDontDestroyOnLoad;
		bool m_bActive = true;

		public GameObject(string name)
		{
			this.name = name;
			Host.st_Objects.Add(this);
		}

		public bool activeSelf
		{
			get { return m_bActive; }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public void SetActive(bool value)
		{
			m_bActive = value;
		}

		// Adds the component and wakes it, as the engine does.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_Components.Add(component);
			MonoBehaviour mb = component as MonoBehaviour;
			if (mb != null)
			{
				Host.st_Behaviours.Add(mb);
				mb.Call("Awake", null);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in m_Components)
			{
				if (c is T)
				{
					return (T)c;
				}
			}
			return null;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					mb.Call(methodName, value);
				}
			}
		}
	}

	public class Animation : Behaviour
	{
		string m_sPlaying;

		public bool Play(string animation)
		{
			m_sPlaying = animation;
			return true;
		}

		public bool IsPlaying(string name)
		{
			return m_sPlaying == name;
		}
	}

	public class WaitForSeconds
	{
		internal float m_fSeconds;

		public WaitForSeconds(float seconds)
		{
			m_fSeconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	// The host program's part: what the engine does between the project's scripts.
	public static class Host
	{
		internal static List<GameObject> st_Objects = new List<GameObject>();
		internal static List<MonoBehaviour> st_Behaviours = new List<MonoBehaviour>();

		// One frame: Start once before a behaviour's first Update, then Update, then coroutines.
		public static void RunFrame(float fDeltaTime)
		{
			Time.deltaTime = fDeltaTime;
			Time.frameCount++;
			MonoBehaviour[] behaviours = st_Behaviours.ToArray();
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb && mb.enabled && mb.gameObject.activeSelf)
				{
					if (!mb.m_bStarted)
					{
						mb.m_bStarted = true;
						mb.Call("Start", null);
					}
					mb.Call("Update", null);
				}
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				mb.RunCoroutines();
			}
		}

		// Destroys every object not kept by DontDestroyOnLoad, then tells the kept ones.
		public static void LoadLevel(int iLevel)
		{
			foreach (GameObject go in st_Objects.ToArray())
			{
				if (!go.m_bDontDestroyOnLoad)
				{
					Object.Destroy(go);
				}
			}
			foreach (GameObject go in st_Objects.ToArray())
			{
				go.SendMessage("OnLevelWasLoaded", iLevel);
			}
		}
	}
}
