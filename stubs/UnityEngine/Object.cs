// Stand-in for the Unity engine, which is the host and is not on these machines: only the
// members that GameCommonLib calls, with no scenes and no frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private static readonly List<Object> objects = new List<Object>();

		public string name;

		/// <summary>
		/// True when the object exists.
		/// </summary>
		public static implicit operator bool(Object exists)
		{
			return (object)exists != null;
		}

		/// <summary>
		/// The first component of the given type made by AddComponent, or null.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			return objects.Find(type.IsInstanceOfType);
		}

		/// <summary>
		/// Nothing to do: the stand-in loads no scenes, so every object survives.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		internal static void Register(Object target)
		{
			objects.Add(target);
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Creates the component, keeps it for FindObjectOfType and calls its Awake.
		/// </summary>
		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.name = name;
			Register(component);
			MethodInfo awake = componentType.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (awake != null)
			{
				awake.Invoke(component, null);
			}
			return component;
		}
	}

	public class Component : Object
	{
	}

	public class MonoBehaviour : Component
	{
		public bool useGUILayout = true;

		/// <summary>
		/// Runs the routine through to its end before returning.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
			}
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class SystemInfo
	{
		/// <summary>
		/// The machine's name stands for the device's unique id.
		/// </summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				return Environment.MachineName;
			}
		}
	}
}
