using System;
using System.Net;
using System.Text;
using System.Windows;
using App.Holders.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace App.Holders
{
    internal static class UpdatePB
    {
        /// <summary>
        /// Reads the update document from the settings' address and says whether a newer version
        /// is out; an address that cannot be read is said too.
        /// </summary>
        internal static void CheckUpdates()
        {
            string message;
            try
            {
                string text;
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                    text = client.DownloadString(Settings.Default.UpdateAddress);
                VersionInfo info = JsonConvert.DeserializeObject<VersionInfo>(text, new VersionConverter());
                Version current = typeof(UpdatePB).Assembly.GetName().Version;
                message = info.IsEnabled && info.Version > current
                    ? "Version " + info.Version + " is out: " + info.Title + "\n\n" + info.Description
                    : "You are using the current version, " + current + ".";
            }
            catch (Exception ex)
            {
                message = "The update check failed: " + ex.Message;
            }
            MessageBox.Show(message, MainApplication.Caption, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
