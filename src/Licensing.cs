/*
 * Holds the licence details the program shows and stores. LicenseInfo reads and writes them as
 * indented JSON under the application-data folder. LicenseManager.LoadLicenseInfo saves a
 * LicenseInfo and then, through ShowLicenseInfo, copies its fields into the single
 * LicenseViewModel, whose setters raise PropertyChanged so bound views refresh; startup only loads
 * and shows, without writing. Nothing in this file sets IsActivated or License.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Newtonsoft.Json;
using SoftActivate.Licensing;

namespace App.Holders
{
    /// <summary>
    /// The one licence view model of the program, reached as Instance and as GetInstance().
    /// </summary>
    internal sealed class LicenseViewModel : ObservableModel
    {
        internal static readonly LicenseViewModel Instance = new LicenseViewModel();

        bool isActivated;
        string message;
        /// <summary>
        /// The name and e-mail start empty and their setters turn null into "", so the name-part
        /// getters can call Trim without a null check.
        /// </summary>
        string licenseName = "";
        string licenseEmail = "";
        DateTime licenseLastStart;
        DateTime licenseLastTimeSet;
        DateTime licenseLastValidation;
        string licenseInfo = "";

        internal static LicenseViewModel GetInstance()
        {
            return Instance;
        }

        public ValidLicense License { get; set; }

        public bool IsActivated
        {
            get { return isActivated; }
            // LicenseStatus is computed from isActivated, so it is notified here too; otherwise a
            // bound status text would keep its old value.
            set { isActivated = value; OnPropertyChanged("IsActivated"); OnPropertyChanged("LicenseStatus"); }
        }

        public string Message
        {
            get { return message; }
            set { message = value; OnPropertyChanged("Message"); }
        }

        public string LicenseName
        {
            get { return licenseName; }
            set { licenseName = value ?? ""; OnPropertyChanged("LicenseName"); OnPropertyChanged("LicenseFirstName"); OnPropertyChanged("LicenseLastName"); }
        }

        /// <summary>The first word of the licence name.</summary>
        public string LicenseFirstName
        {
            // A split count of 2 cuts at the first space only: "  alpha beta gamma " trims and
            // splits into "alpha" and "beta gamma", giving "alpha"; an empty name gives "".
            get { return licenseName.Trim().Split(new[] { ' ' }, 2)[0]; }
        }

        /// <summary>The licence name after its first word.</summary>
        public string LicenseLastName
        {
            get
            {
                string[] parts = licenseName.Trim().Split(new[] { ' ' }, 2);
                // The rest is trimmed again because a run of spaces leaves extra ones on it:
                // "alpha  beta" gives " beta", returned as "beta"; a one-word name gives "".
                return parts.Length > 1 ? parts[1].Trim() : "";
            }
        }

        public string LicenseEmail
        {
            get { return licenseEmail; }
            set { licenseEmail = value ?? ""; OnPropertyChanged("LicenseEmail"); }
        }

        public string LicenseStatus
        {
            get { return isActivated ? "Activated" : "Not activated"; }
        }

        public DateTime LicenseLastStart
        {
            get { return licenseLastStart; }
            set { licenseLastStart = value; OnPropertyChanged("LicenseLastStart"); }
        }

        public DateTime LicenseLastTimeSet
        {
            get { return licenseLastTimeSet; }
            set { licenseLastTimeSet = value; OnPropertyChanged("LicenseLastTimeSet"); }
        }

        public DateTime LicenseLastValidation
        {
            get { return licenseLastValidation; }
            set { licenseLastValidation = value; OnPropertyChanged("LicenseLastValidation"); }
        }

        /// <summary>The licence text the About page shows.</summary>
        public string LicenseInfo
        {
            get { return licenseInfo; }
            set { licenseInfo = value; OnPropertyChanged("LicenseInfo"); }
        }
    }

    /// <summary>
    /// The stored licence details, kept as JSON in the user's application-data folder.
    /// </summary>
    internal sealed class LicenseInfo
    {
        /// <summary>
        /// Not readonly, so it can be redirected; the tests point it at a temporary folder and
        /// restore it afterwards.
        /// </summary>
        internal static string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "YouViewer", "license.json");

        public string Name { get; set; } = "";
        public string Email { get; set; } = "";
        public DateTime LastStart { get; set; }
        public DateTime LastTimeSet { get; set; }
        public DateTime LastValidation { get; set; }

        /// <summary>The stored details, or empty details when none are stored.</summary>
        internal static LicenseInfo Load()
        {
            if (!File.Exists(FilePath))
                return new LicenseInfo();
            return JsonConvert.DeserializeObject<LicenseInfo>(File.ReadAllText(FilePath));
        }

        internal void Save()
        {
            // WriteAllText fails on a folder that does not exist yet, so the folder is created
            // first; an existing one is left as it is.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }

    internal static class LicenseManager
    {
        /// <summary>Stores the details and shows them in the licence view model.</summary>
        internal static void LoadLicenseInfo(LicenseInfo info)
        {
            // Saved before shown: if writing throws, the view model keeps its old values.
            info.Save();
            ShowLicenseInfo(info);
        }

        internal static void ShowLicenseInfo(LicenseInfo info)
        {
            LicenseViewModel vm = LicenseViewModel.Instance;
            vm.LicenseName = info.Name;
            vm.LicenseEmail = info.Email;
            vm.LicenseLastStart = info.LastStart;
            vm.LicenseLastTimeSet = info.LastTimeSet;
            vm.LicenseLastValidation = info.LastValidation;
            // Name "A" and e-mail "e" give "Licensed to A <e>"; an empty name clears the text even
            // when an e-mail is stored.
            vm.LicenseInfo = string.IsNullOrEmpty(info.Name) ? "" : "Licensed to " + info.Name + " <" + info.Email + ">";
        }

        /// <summary>The licence file the user picks, or null.</summary>
        internal static string SelectLicenseFile()
        {
            var dialog = new OpenFileDialog { Filter = "Licence files (*.lic)|*.lic|All files (*.*)|*.*" };
            // ShowDialog returns a nullable bool, so only an explicit true counts; Cancel or
            // closing the dialog gives null.
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }
    }

    internal static class MefService
    {
        internal const string productID = "YouViewer";

        /// <summary>The running program's version.</summary>
        internal static string Version
        {
            // Read from the assembly each time, in its four-part form such as 1.2.0.0.
            get { return typeof(MefService).Assembly.GetName().Version.ToString(); }
        }
    }
}
