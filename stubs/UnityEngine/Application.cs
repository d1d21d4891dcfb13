// Stand-in for UnityEngine.Application: the platform (Android unless a test sets another), the writable data folder.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		internal static readonly string savePath = Path.Combine(AppContext.BaseDirectory, "Data");
		internal static string lastOpenedURL;

		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;

		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(savePath);
				return savePath;
			}
		}

		public static int targetFrameRate { get; set; } = -1;

		/// <summary>
		/// Only records the URL; unlike Unity, nothing is actually opened.
		/// </summary>
		public static void OpenURL(string url) => lastOpenedURL = url;

		internal static void Reset()
		{
			platform = RuntimePlatform.Android;
			targetFrameRate = -1;
			lastOpenedURL = null;
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}
}
