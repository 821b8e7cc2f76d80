// Stand-in for the anti-cheat toolkit (CodeStage.AntiCheat.ObscuredTypes): ObscuredFloat, a float kept as is.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredFloat
    {
        /// <summary>
        /// Stored plainly here; the toolkit keeps it encrypted in memory.
        /// </summary>
        private float _value;

        public ObscuredFloat(float value)
        {
            _value = value;
        }

        public static implicit operator ObscuredFloat(float value)
        {
            return new ObscuredFloat(value);
        }

        public static implicit operator float(ObscuredFloat value)
        {
            return value._value;
        }

        public override string ToString()
        {
            return _value.ToString();
        }
    }
}
