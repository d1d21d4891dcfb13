// Stand-in for UnityEngine's AndroidJavaClass (no Java side): static calls are kept in `calls` as [className, methodName, args], not executed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public static readonly List<object[]> calls = new List<object[]>();

		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			calls.Add(new object[] { className, methodName, args });
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (typeof(FieldType) == typeof(AndroidJavaObject))
				return (FieldType)(object)new AndroidJavaObject();
			return default(FieldType);
		}
	}
}
