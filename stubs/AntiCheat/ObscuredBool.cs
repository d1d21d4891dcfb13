// Stand-in for Anti-Cheat Toolkit's ObscuredBool: the value is kept XOR-ed with a random key.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredBool
	{
		private int currentCryptoKey;
		private int hiddenValue;

		private ObscuredBool(bool value)
		{
			currentCryptoKey = System.Random.Shared.Next();
			hiddenValue = (value ? 1 : 0) ^ currentCryptoKey;
		}

		public static implicit operator ObscuredBool(bool value)
		{
			return new ObscuredBool(value);
		}

		public static implicit operator bool(ObscuredBool value)
		{
			return (value.hiddenValue ^ value.currentCryptoKey) != 0;
		}

		public override string ToString()
		{
			return ((bool)this).ToString();
		}
	}
}
