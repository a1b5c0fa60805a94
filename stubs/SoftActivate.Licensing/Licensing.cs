// Stand-in for the SoftActivate licensing library and its licence server (not served here).
// It stands in for the server, so it always refuses: no key, setting, date or name gives OK.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace SoftActivate.Licensing
{
    public enum LICENSE_STATUS { OK, INVALID, DENIED, TRIAL_EXPIRED, UNKNOWN }

    public enum TIME_VALIDATION_METHOD { NONE, RESET_SYSTEM_DATE }

    public delegate void LicensingCompleteEventHandler();

    public delegate void LicensingExceptionEventHandler(Exception ex);

    public static class ExceptionCode
    {
        public const string EMAIL_EXIST = "EMAIL_EXIST";
    }

    public static class KeyHelper
    {
        /// <summary>A hash of this machine's name, user domain, processor count and system.</summary>
        public static string GetCurrentHardwareId()
        {
            string machine = Environment.MachineName + "|" + Environment.UserDomainName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion;
            using (SHA256 sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(machine)), 0, 10).Replace("-", "");
        }
    }

    public class ValidLicense
    {
        public ValidLicense(string template, string hardwareId, string name, string licenseKey, string productId)
        {
        }

        public TIME_VALIDATION_METHOD Options { get; set; }
        public LICENSE_STATUS Status { get; private set; } = LICENSE_STATUS.UNKNOWN;
        public DateTime LastStart { get; private set; }
        public DateTime LastTimeSet { get; private set; }
        public DateTime LastValidation { get; private set; }

        public event LicensingCompleteEventHandler LicensingComplete;
        public event LicensingExceptionEventHandler LicensingExceptionThrown;

        /// <summary>Asks the licence server off the caller's thread; the stand-in server refuses.</summary>
        public void InvokeLicensingAsync()
        {
            Task.Run(() =>
            {
                try
                {
                    Status = LICENSE_STATUS.INVALID;
                    LicensingComplete?.Invoke();
                }
                catch (Exception ex)
                {
                    LicensingExceptionThrown?.Invoke(ex);
                }
            });
        }
    }
}
