namespace App.Holders {
    internal static class TimeSpanTextExtensions {
        /// <summary>
        /// Builds the long form by picking exactly one branch, keyed to the largest unit that
        /// passes its threshold. That unit and every smaller unit below it are appended, so units
        /// are never skipped in the middle. If no branch matches, the result is the empty string.
        /// </summary>
        public static string ToLocalizedDuration(this System.TimeSpan duration) {
            string text = "";
            // The days test must come first. Reordering the branches would let a duration that has
            // days fall into the hours or minutes branch and drop its day count.
            if (SingletonHolder092.Invoke(ref duration) > EmbeddedDataReader.ReadInt32(1832)) {
                string daysPrefix = text;
                string daysLabel = EmbeddedStringReader.ReadPackedString(8534);
                int days = SingletonHolder092.Invoke(ref duration);
                text = InstanceHolder004.Invoke(daysPrefix, TextJoiner.Invoke(daysLabel, SingletonHolder072.Invoke(ref days)));
                string hoursPrefix = text;
                string hoursLabel = EmbeddedStringReader.ReadPackedString(8534);
                int hours = Marker065.Invoke(ref duration);
                // Hours and minutes under a larger unit are formatted with an extra argument,
                // while the leading unit is not, so the two paths produce differently shaped
                // numbers.
                text = InstanceHolder004.Invoke(hoursPrefix, TextJoiner.Invoke(hoursLabel, SingletonHolder98.Invoke(ref hours, EmbeddedStringReader.ReadPackedString(8543))));
                string minutesPrefix = text;
                string minutesLabel = EmbeddedStringReader.ReadPackedString(8548);
                int minutes = SingletonHolder005.Invoke(ref duration);
                text = InstanceHolder004.Invoke(minutesPrefix, TextJoiner.Invoke(minutesLabel, SingletonHolder98.Invoke(ref minutes, EmbeddedStringReader.ReadPackedString(8543))));
            } else if (Marker065.Invoke(ref duration) > EmbeddedDataReader.ReadInt32(1836)) {
                string hoursPrefix = text;
                string hoursLabel = EmbeddedStringReader.ReadPackedString(8534);
                int hours = Marker065.Invoke(ref duration);
                text = InstanceHolder004.Invoke(hoursPrefix, TextJoiner.Invoke(hoursLabel, SingletonHolder072.Invoke(ref hours)));
                string minutesPrefix = text;
                string minutesLabel = EmbeddedStringReader.ReadPackedString(8548);
                int minutes = SingletonHolder005.Invoke(ref duration);
                text = InstanceHolder004.Invoke(minutesPrefix, TextJoiner.Invoke(minutesLabel, SingletonHolder98.Invoke(ref minutes, EmbeddedStringReader.ReadPackedString(8543))));
            } else if (SingletonHolder005.Invoke(ref duration) > EmbeddedDataReader.ReadInt32(1840)) {
                string minutesPrefix = text;
                string minutesLabel = EmbeddedStringReader.ReadPackedString(8548);
                int minutes = SingletonHolder005.Invoke(ref duration);
                text = InstanceHolder004.Invoke(minutesPrefix, TextJoiner.Invoke(minutesLabel, SingletonHolder072.Invoke(ref minutes)));
            }
            return text;
        }
        /// <summary>
        /// Builds the short form from three independent tests rather than an else-chain. Each unit
        /// appears only when it alone passes its own threshold, so a middle unit can be left out.
        /// When no test passes, the result is empty.
        /// </summary>
        public static string ToShortDuration(this System.TimeSpan duration) {
            string text = "";
            if (SingletonHolder092.Invoke(ref duration) > EmbeddedDataReader.ReadInt32(1844)) {
                string daysPrefix = text;
                string daysLabel = EmbeddedStringReader.ReadPackedString(8555);
                int days = SingletonHolder092.Invoke(ref duration);
                text = InstanceHolder004.Invoke(daysPrefix, TextJoiner.Invoke(daysLabel, SingletonHolder072.Invoke(ref days)));
            }
            // This runs whether or not days were appended, so its text always follows any day
            // text.
            if (Marker065.Invoke(ref duration) > EmbeddedDataReader.ReadInt32(1848)) {
                string hoursPrefix = text;
                string hoursLabel = EmbeddedStringReader.ReadPackedString(8564);
                int hours = Marker065.Invoke(ref duration);
                text = InstanceHolder004.Invoke(hoursPrefix, TextJoiner.Invoke(hoursLabel, SingletonHolder072.Invoke(ref hours)));
            }
            if (SingletonHolder005.Invoke(ref duration) > EmbeddedDataReader.ReadInt32(1852)) {
                string minutesPrefix = text;
                string minutesLabel = EmbeddedStringReader.ReadPackedString(8573);
                int minutes = SingletonHolder005.Invoke(ref duration);
                text = InstanceHolder004.Invoke(minutesPrefix, TextJoiner.Invoke(minutesLabel, SingletonHolder072.Invoke(ref minutes)));
            }
            return text;
        }
    }
}
