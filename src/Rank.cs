/*
 * Defines an internal int-backed enumeration of four values numbered zero through three.
 */
namespace App.Holders
{
    internal enum Rank : int
    {
        Zero = 0,
        One = 1,
        Two = 2,
        Three = 3,
    }
}
