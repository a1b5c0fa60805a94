// Stand-ins for the program's hidden string table and hidden numbers. The table is not shipped
// and, by the project's rule, not decoded: every string reads empty and every number 0.
namespace App.Holders
{
    internal static class EmbeddedStringReader
    {
        internal static string ReadPackedString(int id)
        {
            return string.Empty;
        }
    }

    internal static class EmbeddedDataReader
    {
        internal static int ReadInt32(int id)
        {
            return 0;
        }
    }
}
