/*
 * Defines a version-details struct, a three-step level enum and a value-change delegate.
 */
using System;

namespace App.Holders
{
    public struct VersionInfo
    {
        public bool IsEnabled;

        public Version Version;

        public string Title;

        public string Description;
    }

    internal enum Level
    {
        /// <summary>
        /// Values run 0 to 2, so levels compare numerically.
        /// </summary>
        Low = 0,
        Medium = 1,
        High = 2
    }

    public delegate void ValueChangedHandler(object sender, ValueChangedEventArgs args);
}
