using System;
using System.ComponentModel;
using System.Windows.Input;

namespace App.Holders
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for the named property; an empty name
    /// refreshes every binding.
    /// </summary>
    internal abstract class ObservableModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Command that runs its action. Unless automatic requery is disabled, CanExecuteChanged
    /// follows CommandManager.RequerySuggested.
    /// </summary>
    internal sealed class DelegateCommand : ICommand
    {
        readonly Action<object> execute;
        readonly bool isAutomaticRequeryDisabled;

        public DelegateCommand(Action execute, bool isAutomaticRequeryDisabled)
            : this(parameter => execute(), isAutomaticRequeryDisabled)
        {
        }

        public DelegateCommand(Action<object> execute, bool isAutomaticRequeryDisabled)
        {
            this.execute = execute;
            this.isAutomaticRequeryDisabled = isAutomaticRequeryDisabled;
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (!isAutomaticRequeryDisabled)
                    CommandManager.RequerySuggested += value;
            }
            remove
            {
                if (!isAutomaticRequeryDisabled)
                    CommandManager.RequerySuggested -= value;
            }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }

    /// <summary>
    /// One entry of a playlist as the video site lists it.
    /// </summary>
    public sealed class SongDto
    {
        public string Title { get; set; }
        public string VideoId { get; set; }
    }

    public sealed class ChangeEventArgs : EventArgs
    {
    }

    public sealed class ValueChangedEventArgs : EventArgs
    {
    }
}
