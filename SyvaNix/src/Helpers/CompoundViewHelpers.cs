/*
 * Builds a framed panel that shows a caption, compression and level state, a search icon and two
 * sort lines, and returns the outer frame. Three nested StackLayouts draw the border: a blue frame
 * with padding 3, a white frame with padding 2 inside it, then a blue panel. The thin white line
 * between two blue areas is the border. Every label binds by property name (YellowText,
 * CompressionState, LevelState, SortedBy, SortBy), so they show text only once the returned view
 * gets a BindingContext that has those properties.
 */
using Xamarin.Forms;

namespace SyvaNix.Helpers
{
	public static class CompoundViewHelpers
	{
		/// <summary>
		/// Each ref argument is overwritten with a newly created control, so whatever the caller
		/// passed in is ignored. The caller gets back references to the controls placed inside the
		/// returned view.
		/// </summary>
		public static View BuildSortingView(ref Label lblCompression, ref Label lblLevel, ref Image imgSearch, ref Label lblSortBy, ref Label lblSort)
		{
			StackLayout blueFrame = new StackLayout()
			{
				Padding = 3,
				BackgroundColor = Color.Blue
			};
			StackLayout whiteFrame = new StackLayout()
			{
				BackgroundColor = Color.White,
				Padding = 2
			};
			blueFrame.Children.Add(whiteFrame);
			StackLayout panel = new StackLayout()
			{
				Orientation = StackOrientation.Vertical,
				BackgroundColor = Color.Blue
			};
			whiteFrame.Children.Add(panel);
			// The caption label is not handed back. It can only be changed through its binding.
			Label label = new Label()
			{
				TextColor = Color.FromHex("#FFFF00"),
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
			};
			label.SetBinding(Label.TextProperty, "YellowText");
			panel.Children.Add(label);
			StackLayout stateRow = new StackLayout()
			{
				Orientation = StackOrientation.Horizontal
			};
			// The fixed width of 200 keeps lblLevel starting at the same horizontal position
			// whatever the compression text's length.
			lblCompression = new Label()
			{
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				TextColor = Color.FromHex("#FFFF00"),
				WidthRequest = 200
			};
			lblCompression.SetBinding(Label.TextProperty, "CompressionState");
			stateRow.Children.Add(lblCompression);
			lblLevel = new Label()
			{
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				TextColor = Color.FromHex("#FFFF00")
			};
			lblLevel.SetBinding(Label.TextProperty, "LevelState");
			stateRow.Children.Add(lblLevel);
			// EndAndExpand pushes the icon to the right end of the state row.
			imgSearch = new Image()
			{
				Source = "Search32.png",
				WidthRequest = 20,
				HeightRequest = 20,
				HorizontalOptions = LayoutOptions.EndAndExpand
			};
			stateRow.Children.Add(imgSearch);
			StackLayout sortedByRow = new StackLayout()
			{
				Orientation = StackOrientation.Horizontal
			};
			lblSortBy = new Label()
			{
				FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
				TextColor = Color.White
			};
			lblSortBy.SetBinding(Label.TextProperty, "SortedBy");
			sortedByRow.Children.Add(lblSortBy);
			StackLayout sortRow = new StackLayout()
			{
				Orientation = StackOrientation.Horizontal
			};
			lblSort = new Label()
			{
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				TextColor = Color.FromHex("#FFFF00")
			};
			lblSort.SetBinding(Label.TextProperty, "SortBy");
			sortRow.Children.Add(lblSort);
			// The rows are filled first and attached here. The order of these Add calls sets their
			// top-to-bottom order.
			panel.Children.Add(stateRow);
			panel.Children.Add(sortedByRow);
			panel.Children.Add(sortRow);
			return blueFrame;
		}
	}
}
