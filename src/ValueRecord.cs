/*
 * Declares a value type that pairs a boolean presence flag with a string label.
 */
namespace App.Holders
{
    public struct ValueRecord
    {
        public bool HasValue;
        public string Label;
    }
}
