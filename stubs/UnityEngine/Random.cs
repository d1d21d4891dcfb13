// Stand-in for UnityEngine's Random: random numbers from System.Random.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		public static float Range(float minInclusive, float maxInclusive)
		{
			// Unlike Unity, NextDouble stays below 1, so max is essentially never returned.
			return minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
		}

		public static int Range(int minInclusive, int maxExclusive)
		{
			return maxExclusive > minInclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.x * v.x + v.y * v.y + v.z * v.z <= 1f)
						return v;
				}
			}
		}
	}
}
