// Stand-in for Anti-Cheat Toolkit's ObscuredFloat: the value's bits are kept XOR-ed with a random key.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredFloat
	{
		private int currentCryptoKey;
		private int hiddenValue;

		private ObscuredFloat(float value)
		{
			currentCryptoKey = Random.Shared.Next();
			hiddenValue = BitConverter.SingleToInt32Bits(value) ^ currentCryptoKey;
		}

		public static implicit operator ObscuredFloat(float value)
		{
			return new ObscuredFloat(value);
		}

		public static implicit operator float(ObscuredFloat value)
		{
			return BitConverter.Int32BitsToSingle(value.hiddenValue ^ value.currentCryptoKey);
		}

		public override string ToString()
		{
			return ((float)this).ToString();
		}
	}
}
