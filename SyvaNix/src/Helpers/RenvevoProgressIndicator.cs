/*
 * Temporarily swaps a StackLayout's children for an optional large message and a running activity
 * indicator. Dismiss puts the original children back. The constructor records the children in
 * their original order, and Dismiss clears the layout and re-adds them in that order. Anything
 * added to the layout between the two calls is discarded.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace SyvaNix.Helpers
{
	public class RenvevoProgressIndicator
	{
		private readonly List<View> _savedViews;

		private readonly StackLayout _sl;

		public RenvevoProgressIndicator(StackLayout parent, string text)
		{
			ActivityIndicator activityIndicator = new ActivityIndicator()
			{
				IsRunning = true,
				IsEnabled = true,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.White
			};
			this._savedViews = new List<View>();
			this._sl = parent;
			// With a null parent nothing is saved or shown, and Dismiss also does nothing.
			if (this._sl == null)
			{
				return;
			}
			// The children are copied before Clear, because Clear empties the very collection that
			// would otherwise be read back.
			foreach (View child in this._sl.Children)
			{
				this._savedViews.Add(child);
			}
			this._sl.Children.Clear();
			// A null or empty text shows only the spinner.
			if (!string.IsNullOrEmpty(text))
			{
				Label label = new Label()
				{
					Text = text,
					FontSize = 30,
					BackgroundColor = Color.White,
					TextColor = Color.Black,
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				this._sl.Children.Add(label);
			}
			this._sl.Children.Add(activityIndicator);
		}

		public void Dismiss()
		{
			if (this._sl == null)
			{
				return;
			}
			this._sl.Children.Clear();
			foreach (View savedView in this._savedViews)
			{
				this._sl.Children.Add(savedView);
			}
		}
	}
}
