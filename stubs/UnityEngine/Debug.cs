// Stand-in for UnityEngine's Debug: writes logs to the console.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine("[Log] " + message); }

		public static void LogError(object message) { Console.Out.WriteLine("[Error] " + message); }
	}
}
