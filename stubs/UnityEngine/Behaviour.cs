// Stand-in for UnityEngine.Behaviour: a component that can be enabled; OnEnable/OnDisable follow its flag.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value)
				{
					return;
				}
				isEnabled = value;
				if (go != null && go.activeInHierarchy && awoken)
				{
					EngineLoop.Send(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}
}
