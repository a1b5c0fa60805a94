using System.Configuration;

namespace App.Holders.Properties
{
    /// <summary>
    /// The program's settings with their defaults: the video site's address (the stand-in on this
    /// machine), the update document's address, and whether pasted links may be added and clear
    /// the list first.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8750/")]
        public string VideoSiteAddress
        {
            get { return (string)this["VideoSiteAddress"]; }
            set { this["VideoSiteAddress"] = value; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8750/update")]
        public string UpdateAddress
        {
            get { return (string)this["UpdateAddress"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("True")]
        public bool CanAddSongUrl
        {
            get { return (bool)this["CanAddSongUrl"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        public bool ClearPlaylistOnAdd
        {
            get { return (bool)this["ClearPlaylistOnAdd"]; }
        }
    }
}
