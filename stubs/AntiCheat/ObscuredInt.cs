// Stand-in for Anti-Cheat Toolkit's ObscuredInt: the value is kept XOR-ed with a random key.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		private int currentCryptoKey;
		private int hiddenValue;

		private ObscuredInt(int value)
		{
			currentCryptoKey = System.Random.Shared.Next();
			hiddenValue = value ^ currentCryptoKey;
		}

		public static implicit operator ObscuredInt(int value)
		{
			return new ObscuredInt(value);
		}

		public static implicit operator int(ObscuredInt value)
		{
			return value.hiddenValue ^ value.currentCryptoKey;
		}

		public override string ToString()
		{
			return ((int)this).ToString();
		}
	}
}
