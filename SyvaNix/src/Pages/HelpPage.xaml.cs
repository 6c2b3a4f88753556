using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyvaNix.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpPage
    {
        private readonly string _helpText;

        public HelpPage(string helpText)
        {
            InitializeComponent();

            _helpText = helpText;
        }

        public HtmlWebViewSource Src { get; set; }

		protected override void OnAppearing()
		{
		    // Rebuilt from the constructor's HTML each time the page appears; Src raises no change
		    // notice, so it must be set before BindingContext.
		    Src = new HtmlWebViewSource {Html = _helpText};

            base.OnAppearing();
            
            // Assigning the context last makes bindings read the new Src.
            BindingContext = this;
		}
	}
}
