/*
 * Pairs a changeable current value with a fixed maximum for range-type items.
 */
namespace Steps.Controls
{
    public class Range
    {
        public int Value { get; set; }
        public int MaxVal { get; }

        public Range(int value, int maxVal)
        {
            Value = value;
            MaxVal = maxVal;
        }
    }
}
