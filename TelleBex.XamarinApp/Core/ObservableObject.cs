using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TelleBex.XamarinApp.Core
{
    /// <summary>
    /// Base for the view models: raises PropertyChanged for the named property, or for the
    /// calling member when no name is given.
    /// </summary>
    public class ObservableObject : INotifyPropertyChanged
    {
        private bool _isBusy;

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
