/*
 * Holds a customer's display name and a flag for whether calling is allowed, for data binding.
 * Both setters notify through OnPropertyChanged from BaseViewModel.
 */
namespace SyvaNix.ViewModels
{
    public class CustomerDetailsViewModel: BaseViewModel
    {
        private string _customerName;
        private bool _canCall;

        public string CustomerName
        {
            get
            {
                return _customerName;
            }
            set
            {
                if (value == _customerName) return;
                _customerName = value;
                OnPropertyChanged(nameof(CustomerName));
            }
        }

        public bool CanCall
        {
            get
            {
                return _canCall;
            }
            set
            {
                // Unlike CustomerName, this setter raises the notification even when the new value
                // equals the old one.
                _canCall = value;
                OnPropertyChanged(nameof(CanCall));
            }
        }
    }
}
