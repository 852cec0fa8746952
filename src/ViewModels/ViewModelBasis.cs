/*
 * Lets view models notify bound views of property changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace IsokorbKST.ViewModels
{
    public class ViewModelBasis : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscribers, nothing is raised.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
