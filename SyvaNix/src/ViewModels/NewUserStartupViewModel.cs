/*
 * Holds the bindable state of a step-by-step startup wizard for new users. The state covers the
 * welcome and step texts, the captions and visibility of the next and previous buttons, and a
 * yes/no switch. Setting IsToggled also rewrites SwitchState, so the switch caption follows the
 * toggle. The constructor opens on the first step: next is visible, previous is hidden, and the
 * switch reads No.
 */
using SyvaNix.ResourceFiles;

namespace SyvaNix.ViewModels
{
    public class NewUserStartupViewModel : BaseViewModel
    {
        private string _nextButtonText;
        private string _welcomeMessage;
        private string _previousButtonText;
        /// <summary>
        /// Backing value of the switch; SwitchState holds its Yes/No caption.
        /// </summary>
        private bool _isToggled;

        private bool _isPreviousVisible;
        private bool _isNextVisible;
        private string _wizardText;
        private string _switchState;
        /// <summary>
        /// Never assigned by the constructor, so IsChoiceAvailable starts as false.
        /// </summary>
        private bool _isChoiceAvailable;

        public string WelcomeMessage
        {
            get { return _welcomeMessage; }
            set
            {
                _welcomeMessage = value;
                OnPropertyChanged(nameof(WelcomeMessage));
            }
        }

        public string NextButtonText
        {
            get { return _nextButtonText; }
            set
            {
                _nextButtonText = value;
                OnPropertyChanged(nameof(NextButtonText));
            }
        }

        public string PreviousButtonText
        {
            get { return _previousButtonText; }
            set
            {
                _previousButtonText = value;
                OnPropertyChanged(nameof(PreviousButtonText));
            }
        }

        public string WizardText
        {
            get { return _wizardText; }
            set
            {
                _wizardText = value;
                OnPropertyChanged(nameof(WizardText));
            }
        }

        public string SwitchState
        {
            get { return _switchState; }
            set
            {
                _switchState = value;
                OnPropertyChanged(nameof(SwitchState));
            }
        }

        public bool IsToggled
        {
            get { return _isToggled; }
            set
            {
                _isToggled = value;
                // SwitchState is updated and notified before IsToggled, so anything reacting to
                // IsToggled already sees the matching Yes or No text.
                SwitchState = value ? Strings.Yes : Strings.No;
                OnPropertyChanged(nameof(IsToggled));
            }
        }

        public bool IsPreviousVisible
        {
            get { return _isPreviousVisible; }
            set
            {
                _isPreviousVisible = value;
                OnPropertyChanged(nameof(IsPreviousVisible));
            }
        }

        public bool IsNextVisible
        {
            get { return _isNextVisible; }
            set
            {
                _isNextVisible = value;
                OnPropertyChanged(nameof(IsNextVisible));
            }
        }

        public bool IsChoiceAvailable
        {
            get { return _isChoiceAvailable; }
            set
            {
                _isChoiceAvailable = value;
                OnPropertyChanged(nameof(IsChoiceAvailable));
            }
        }

        /// <summary>
        /// Assigns through the setters, so each property raises its notification once during
        /// construction.
        /// </summary>
        public NewUserStartupViewModel()
        {
            WelcomeMessage = Strings.WelcomeMessage;
            NextButtonText = Strings.NextButtonText;
            PreviousButtonText = Strings.PreviousButtonText;
            IsNextVisible = true;
            // On the first step there is no earlier step to go back to, so the previous button
            // starts hidden.
            IsPreviousVisible = false;
            WizardText = Strings.WizardText;
            // _isToggled stays at its default false; SwitchState is set directly to the matching
            // No caption without going through IsToggled.
            SwitchState = Strings.No;
        }
    }
}
