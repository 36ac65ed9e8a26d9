// Stand-in for the Unity engine: only the members that src/ and the start call, doing for them what the engine does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		internal bool awoken;
		internal bool started;
	}

	public class MonoBehaviour : Component
	{
	}

	public class Animator : Component
	{
		public void SetBool(string name, bool value)
		{
			Console.WriteLine(gameObject.name + ": " + name + " = " + value);
		}
	}

	public class GameObject
	{
		private static List<GameObject> allObjects = new List<GameObject>();
		private List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			allObjects.Add(this);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An untagged search gives null in this stub, while Unity throws when the tag is not
			// defined in the project.
			return allObjects.Find(o => o.activeSelf && o.tag == tag);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeSelf)
			{
				Run(component);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public void SetActive(bool value)
		{
			if (value != activeSelf)
			{
				activeSelf = value;
				foreach (Component component in components.ToArray())
				{
					Run(component);
				}
			}
		}

		public void SendMessage(string methodName, object value)
		{
			// A component with no matching method is skipped silently, while Unity's default
			// SendMessage logs an error when nothing receives it.
			foreach (Component component in components.ToArray())
			{
				Call(component, methodName, value);
			}
		}

		private void Run(Component component)
		{
			if (!activeSelf)
			{
				Call(component, "OnDisable");
				return;
			}
			if (!component.awoken)
			{
				component.awoken = true;
				Call(component, "Awake");
			}
			Call(component, "OnEnable");
			// Start runs right after the first OnEnable here, while Unity delays it until just
			// before the component's first Update.
			if (!component.started)
			{
				component.started = true;
				Call(component, "Start");
			}
		}

		private static void Call(Component component, string methodName, params object[] args)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && method.GetParameters().Length == args.Length)
			{
				method.Invoke(component, args);
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
		}

		public static string deviceModel
		{
			get { return Environment.MachineName + " (" + RuntimeInformation.OSArchitecture + ")"; }
		}

		public static string operatingSystem
		{
			get { return RuntimeInformation.OSDescription; }
		}
	}

	public enum SystemLanguage
	{
		Arabic, Chinese, Dutch, English, French, German, Hebrew, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static string persistentDataPath
		{
			get { return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? AppContext.BaseDirectory; }
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				SystemLanguage language;
				return Enum.TryParse(CultureInfo.CurrentCulture.EnglishName.Split(" (")[0], out language) ? language : SystemLanguage.Unknown;
			}
		}

		public static NetworkReachability internetReachability
		{
			get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		public static void OpenURL(string url)
		{
			// Only prints the address, while Unity hands it to the system to open.
			Console.WriteLine("Opening " + url);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class Social
	{
		public static ISocialPlatform Active;

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void LoadScores(string board, Action<IScore[]> callback)
		{
			Active.LoadScores(board, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IScore
	{
		string userID { get; }
		long value { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void LoadScores(string board, Action<IScore[]> callback);
	}
}
