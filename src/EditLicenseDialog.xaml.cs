/*
 * Runs the license-activation dialog on top of the shared LicenseViewModel singleton, which is
 * also its DataContext. OnActivate checks the two input boxes, shows a progress indicator and
 * calls ActivateLicense. ActivateLicense builds a new license object, attaches the completion and
 * exception handlers, then starts licensing asynchronously. Those handlers update the view model
 * and queue their UI work through the window's Dispatcher. Each such path ends by hiding the
 * progress indicator. The routed commands mostly just close the window, and Select stores the
 * chosen file path in LicensePath.
 */
using FirstFloor.ModernUI.Presentation;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using SoftActivate.Licensing;
using System;
using System.ComponentModel;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using YouViewer;

namespace App.Holders
{
    /// <summary>
    /// Interaction logic for EditLicenseDialog.xaml
    /// </summary>
    public sealed partial class LicenseWindow : ModernWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so every LicenseWindow instance shares one view model, and activation state
        /// outlives any single dialog.
        /// </summary>
        static LicenseViewModel vm = LicenseViewModel.Instance;

        string licensePath;

        public string LicensePath
        {
            get
            {
                return licensePath;
            }
            set
            {
                licensePath = value;
                // Raises this window's own PropertyChanged event, not the view model's.
                RaisePropertyChanged("LicensePath");
            }
        }

        public LicenseWindow()  
        {
            InitializeComponent();
            this.DataContext = vm;

            // An already activated license locks the inputs and the Activate button, so this
            // window cannot start another activation.
            if (vm.IsActivated)
            {
                LicenseKeyBox.IsEnabled = EmailBox.IsEnabled = ActivateButton.IsEnabled = false;
            }
        }

        #region Commands
        /// <summary>
        /// This command and the Register and Cancel commands below always report CanExecute true,
        /// and their Executed handlers only close the window without setting DialogResult.
        /// </summary>
        public static RoutedUICommand ActivateLicenseCommand = new RoutedUICommand("Activate License", "Activate License", typeof(LicenseWindow));

        private void ActivateLicenseCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ActivateLicenseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        public static RoutedUICommand RegisterLicenseCommand = new RoutedUICommand("Register License", "Register License", typeof(LicenseWindow));

        private void RegisterLicenseCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void RegisterLicenseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        public static RoutedUICommand CancelCommand = new RoutedUICommand("Cancel", "Cancel", typeof(LicenseWindow));

        private void CancelCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CancelCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        public static RoutedUICommand SelectLicenseCommand = new RoutedUICommand("Select", "Select", typeof(LicenseWindow));

        private void SelectLicenseCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void SelectLicenseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            OnSelect(sender, e);
        }

        private void OnSelect(object sender, RoutedEventArgs e)
        {
            // Whatever SelectLicenseFile returns is stored as-is and announced through
            // PropertyChanged.
            LicensePath = LicenseManager.SelectLicenseFile();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // WPF allows DialogResult only on a window opened with ShowDialog; otherwise this
            // assignment throws InvalidOperationException.
            this.DialogResult = false;
            this.Close();
        }

        private void OnActivate(object sender, RoutedEventArgs e)
        {
            // Clears any message left over from an earlier attempt before this one is validated.
            vm.Message = "";
            string name = EmailBox.Text.Trim();
            // Allows only ASCII letters, digits, dots and spaces, at least one character: "abc 12"
            // matches, while "a@b" fails on the '@' and an empty box fails on the '+'.
            Match m = Regex.Match(name, @"^[a-zA-Z0-9. ]+$");
            // Also requires the trimmed LicenseKeyBox text to be non-empty and to parse as a
            // MailAddress through IsValidEmail.
            if (!m.Success || string.IsNullOrEmpty(LicenseKeyBox.Text.Trim()) || !IsValidEmail(LicenseKeyBox.Text.Trim()))
            {
                MessageBoxResult result = MessageBox.Show("Invalid name or email address. Please enter a valid name and email address.", "Invalid Information",
              MessageBoxButton.OK, MessageBoxImage.Warning);
                // Leaves the routed event unhandled and skips the progress indicator and the
                // activation call.
                e.Handled = false;
                return;
            }
            // Shown before the asynchronous run starts. The success, failure and exception paths
            // each hide it again.
            ActivityProgress.Visibility = Visibility.Visible;
            ActivateLicense();
        }

        /// <summary>
        /// Maps any exception from the MailAddress constructor, such as FormatException for
        /// malformed text, to false; no other check is made.
        /// </summary>
        private static bool IsValidEmail(string strIn)
        {
            try
            {
                MailAddress m = new MailAddress(strIn);

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region License Activation / Validation

        private void ActivateLicense()
        {
            // Replaces any previous license object with a new one, built from the current hardware
            // id, the trimmed EmailBox text and the product id.
            vm.License = new ValidLicense("LICENSE_TEMPLATE_PLACEHOLDER", KeyHelper.GetCurrentHardwareId(), EmailBox.Text.Trim(), null, MefService.productID);
            vm.License.Options = TIME_VALIDATION_METHOD.RESET_SYSTEM_DATE;
            // Both handlers are attached before InvokeLicensingAsync, so no event is raised before
            // a handler exists. Each activation attaches them to a new object.
            vm.License.LicensingExceptionThrown += License_LicensingExceptionThrown;
            vm.License.LicensingComplete += License_LicensingComplete;
            vm.License.InvokeLicensingAsync();
        }

        /// <summary>
        /// MyLicense validation complete.
        /// </summary>
        private void License_LicensingComplete()
        {
            if (vm.License.Status == LICENSE_STATUS.OK)
            {
                // Loads the stored info first and overwrites only the fields below, so the other
                // stored fields keep their values when it is passed to LoadLicenseInfo.
                LicenseInfo info = LicenseInfo.Load();

                // Name and email come from the view model properties, not directly from the text
                // boxes.
                info.Name = vm.LicenseName.Trim();
                info.Email = vm.LicenseEmail.Trim();

                // Each timestamp is copied to both the persisted info and the view model, so the
                // two stay equal.
                info.LastStart = vm.License.LastStart;
                vm.LicenseLastStart = vm.License.LastStart;
                info.LastTimeSet = vm.License.LastTimeSet;
                vm.LicenseLastTimeSet = vm.License.LastTimeSet;
                info.LastValidation = vm.License.LastValidation;
                vm.LicenseLastValidation = vm.License.LastValidation;

                LicenseManager.LoadLicenseInfo(info);

                // Set before the success dialog is queued; the early return keeps the error path
                // from running.
                vm.IsActivated = true;

                this.Dispatcher.BeginInvoke(new LicensingCompleteEventHandler(License_ActivationSucceeded));

                return;
            }

            string message;
            switch (vm.License.Status)
            {
                case LICENSE_STATUS.INVALID:
                    message = "License Validation Failed.";
                    break;
                case LICENSE_STATUS.DENIED:

                    // The date is built as month/day/year with no zero padding, so month 3 and day
                    // 7 print as 3/7 followed by the year.
                    DateTime lastValidation = vm.License.LastValidation;
                    message = "You turned back the system clock. The current date is " +
                     "earlier than the last date " + lastValidation.Month + "/" + lastValidation.Day + "/" + lastValidation.Year +
                     " you have registered the application on.";
                    message += "\n\nTo use the application, restore the system clock to the current " +
                     "date or wait until the system clock is set to a later date.";
                    break;
                case LICENSE_STATUS.TRIAL_EXPIRED:
                    message = "Your trial period is over.\n\n" +
                    "Buy a license to continue using the application.";
                    break;
                default:
                    message = "License Validation Failed.";
                    message += "\n\nPlease contact the support team";
                    message += " to address this issue.";
                    break;
            }

            // The error box is shown here directly; only hiding the progress indicator is queued
            // through the Dispatcher.
            MessageBoxResult result = MessageBox.Show(message + "\n\nYou are now using version " + MefService.Version, "License Validation",
               MessageBoxButton.OK, MessageBoxImage.Error);
            this.Dispatcher.BeginInvoke(new LicensingCompleteEventHandler(License_ActivationFailed));
        }

        private void License_ActivationSucceeded()
        {
            ActivityProgress.Visibility = Visibility.Hidden;
            // Locks the same controls as the constructor does for an activated license.
            LicenseKeyBox.IsEnabled = EmailBox.IsEnabled = ActivateButton.IsEnabled = false;
            MessageBoxResult result = MessageBox.Show("Thank You! Your license has been activated. \n\nThere is no need to restart the application.", "Thank You!",
               MessageBoxButton.OK, MessageBoxImage.Information);
            this.Close();
        }

        private void License_ActivationFailed()
        {
            ActivityProgress.Visibility = Visibility.Hidden;
        }


        /// <summary>
        /// MyLicense validation Exception
        /// </summary>
        /// <param name="ex"></param>
        void License_LicensingExceptionThrown(Exception ex)
        {
            // An exception during licensing always clears the activated flag before the message is
            // shown.
            vm.IsActivated = false;
            // The exception is passed as the delegate's argument, so ShowLicensingException
            // receives it when the Dispatcher runs it.
            this.Dispatcher.BeginInvoke(new LicensingExceptionEventHandler(this.ShowLicensingException), ex);
        }

        void ShowLicensingException(Exception ex)
        {
            // Uses exact string equality with ExceptionCode.EMAIL_EXIST to choose a fixed prompt.
            // Any other message is shown as-is.
            if (ex != null && !string.IsNullOrEmpty(ex.Message) && ex.Message.Equals(ExceptionCode.EMAIL_EXIST))
            {
                MessageBoxResult result1 = MessageBox.Show("You missed entering the correct email address?\n\nPlease check and try again.\n\nYou are now using version " + MefService.Version, "License Validation",
                   MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                MessageBoxResult result = MessageBox.Show(ex.Message + "\n\nYou are now using version " + MefService.Version,
                  "License Validation", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            ActivityProgress.Visibility = Visibility.Hidden;
        }

        #endregion

        #region Property Changed
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string property)
        {
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot turn the invocation into a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(property));
        }
        #endregion
    }
}
