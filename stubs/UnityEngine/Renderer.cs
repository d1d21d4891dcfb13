// Stand-in for UnityEngine's Renderer (no rendering): holds its own material (a copy's renderer gets a copy).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mat;

		public Material material
		{
			get
			{
				if (mat == null)
					mat = new Material();
				return mat;
			}
		}

		internal override void ResetEngineState()
		{
			base.ResetEngineState();
			if (mat != null)
				mat = new Material(mat);
		}
	}
}
