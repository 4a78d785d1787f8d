using System.ComponentModel;
using Caliburn.Micro;

namespace FeedbackTool.ViewModels
{
    /// <summary>
    /// Bindable collection that raises a Reset whenever one of its items raises PropertyChanged,
    /// so that bound lists redraw the item. As a BindableCollection it makes its changes on the
    /// UI thread, whichever thread calls it.
    /// </summary>
    public class NotifyObservableCollection<T> : BindableCollection<T>
    {
        protected override void InsertItemBase(int index, T item)
        {
            base.InsertItemBase(index, item);
            if (item is INotifyPropertyChanged notifyingItem)
            {
                notifyingItem.PropertyChanged += Item_PropertyChanged;
            }
        }

        protected override void RemoveItemBase(int index)
        {
            if (this[index] is INotifyPropertyChanged notifyingItem)
            {
                notifyingItem.PropertyChanged -= Item_PropertyChanged;
            }

            base.RemoveItemBase(index);
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Refresh();
        }
    }
}
