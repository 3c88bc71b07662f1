namespace FenvoLin
{
    /// <summary>
    /// Keeps a size within a product's Min..Max range.
    /// </summary>
    public class SizeCorrection
    {
        private readonly double _min;
        private readonly double _max;
        private readonly double _value;

        public SizeCorrection(double min, double max, double value)
        {
            _min = min;
            _max = max;
            _value = value;
        }

        /// <summary>
        /// The value, raised to min or lowered to max when it lies outside them.
        /// </summary>
        public double DoCorrection()
        {
            if (_value < _min)
                return _min;
            if (_value > _max)
                return _max;
            return _value;
        }
    }
}
