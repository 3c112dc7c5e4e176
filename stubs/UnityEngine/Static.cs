// Stand-in for the Unity engine (UnityEngine.dll): input, time, preferences, the application and
// downloads. Input comes from what the host sets on Host; preferences live in memory; a URL
// opened, a level loaded and Quit are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.pointer; } }
		public static bool GetMouseButtonDown (int button) { return button == 0 && Host.button && !Host.buttonBefore; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && !Host.button && Host.buttonBefore; }
		public static bool GetKeyDown (KeyCode key) { return Host.keys.Contains (key); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isEditor { get { return false; } }

		public static NetworkReachability internetReachability
		{
			get { return NetworkInterface.GetIsNetworkAvailable () ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		public static void OpenURL (string url) { Host.Print ("[url] " + url); }
		public static void LoadLevel (string name) { Host.levelToLoad = name; }
		public static void Quit () { Host.Print ("[quit]"); }
	}

	public static class Debug
	{
		public static void Log (object message) { Host.Print ("[log] " + message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) { return max <= min ? min : random.Next (min, max); }
	}

	/// <summary>
	/// Downloads a file:// or http(s):// URL; a coroutine that yields it resumes once it is done.
	/// </summary>
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		readonly Task<byte[]> download;

		public WWW (string url)
		{
			try
			{
				download = url.StartsWith ("file://") ? Task.FromResult (File.ReadAllBytes (new Uri (url).LocalPath)) : client.GetByteArrayAsync (url);
			}
			catch (Exception e)
			{
				download = Task.FromException<byte[]> (e);
			}
		}

		public bool isDone { get { return download.IsCompleted; } }
		public string error { get { return download.IsFaulted ? download.Exception.InnerException.Message : null; } }
		public byte[] bytes { get { return download.Result; } }
		public string text { get { return Encoding.UTF8.GetString (bytes); } }

		// The size comes from the PNG header (IHDR width and height, big-endian, at bytes 16 and 20).
		public Texture2D texture
		{
			get
			{
				byte[] b = bytes;
				return new Texture2D (b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
			}
		}
	}
}
