/*
 * A bindable list row that holds an id, a title and a background color. Each setter raises
 * PropertyChanged only when the value actually changes. The parameterless constructor sets
 * defaults of 0, an empty title and white. The three-argument constructor runs it first and then
 * overwrites those defaults with the values it is given.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace SyvaNix.ViewModels
{
    public class ListItemViewModel : INotifyPropertyChanged
    {
        private int _itemId;
        private string _title;
        private Color _backColor;

        public int ItemId
        {
            get { return _itemId; }
            set
            {
                // Skipping equal values avoids redundant change events for bound views.
                if (value == _itemId) return;
                _itemId = value;
                OnPropertyChanged(nameof(ItemId));
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                if (value == _title) return;
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set
            {
                if (value == _backColor) return;
                _backColor = value;
                OnPropertyChanged(nameof(BackColor));
            }
        }

        public ListItemViewModel()
        {
            ItemId = 0;
            Title = "";
            BackColor = Color.White;
        }

        /// <summary>
        /// Calling this() applies the defaults first, so any field that is not overwritten keeps
        /// them; here all three are overwritten.
        /// </summary>
        public ListItemViewModel(int itemId, string title, Color backColor) : this()
        {
            ItemId = itemId;
            Title = title;
            BackColor = backColor;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Being private, this method can only be called by this class's own setters to raise
        /// events.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
