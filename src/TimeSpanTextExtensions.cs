/*
 * Turns a TimeSpan into text from its day, hour and minute parts. Each part is compared against a
 * threshold read through EmbeddedDataReader and formatted with a pattern from
 * EmbeddedStringReader. One method picks a single leading tier, and the other appends each part on
 * its own.
 */
namespace App.Holders {
    internal static class TimeSpanTextExtensions {
        public static string ToLocalizedDuration(this System.TimeSpan duration) {
            string text = "";
            // The branches are exclusive. Only the first part that passes its threshold starts the
            // text, followed by the smaller parts. If no part passes, the empty string is
            // returned.
            if (duration.Days > EmbeddedDataReader.ReadInt32(1832)) {
                text += string.Format(EmbeddedStringReader.ReadPackedString(8534), duration.Days.ToString());
                // Days, Hours and Minutes are components, not totals: 26 hours gives Days 1 and
                // Hours 2.
                text += string.Format(EmbeddedStringReader.ReadPackedString(8534), duration.Hours.ToString(EmbeddedStringReader.ReadPackedString(8543)));
                text += string.Format(EmbeddedStringReader.ReadPackedString(8548), duration.Minutes.ToString(EmbeddedStringReader.ReadPackedString(8543)));
            } else if (duration.Hours > EmbeddedDataReader.ReadInt32(1836)) {
                text += string.Format(EmbeddedStringReader.ReadPackedString(8534), duration.Hours.ToString());
                text += string.Format(EmbeddedStringReader.ReadPackedString(8548), duration.Minutes.ToString(EmbeddedStringReader.ReadPackedString(8543)));
            } else if (duration.Minutes > EmbeddedDataReader.ReadInt32(1840)) {
                text += string.Format(EmbeddedStringReader.ReadPackedString(8548), duration.Minutes.ToString());
            }
            return text;
        }
        /// <summary>
        /// Seconds are never included.
        /// </summary>
        public static string ToShortDuration(this System.TimeSpan duration) {
            string text = "";
            if (duration.Days > EmbeddedDataReader.ReadInt32(1844)) {
                text += string.Format(EmbeddedStringReader.ReadPackedString(8555), duration.Days.ToString());
            }
            // The checks are independent, so days, hours and minutes can each appear, always in
            // that order.
            if (duration.Hours > EmbeddedDataReader.ReadInt32(1848)) {
                text += string.Format(EmbeddedStringReader.ReadPackedString(8564), duration.Hours.ToString());
            }
            if (duration.Minutes > EmbeddedDataReader.ReadInt32(1852)) {
                text += string.Format(EmbeddedStringReader.ReadPackedString(8573), duration.Minutes.ToString());
            }
            return text;
        }
    }
}
