// Stand-in for UnityEngine's AndroidJavaObject (no Java side): a handle to nothing.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal AndroidJavaObject() { }

		public void Dispose() { }
	}
}
