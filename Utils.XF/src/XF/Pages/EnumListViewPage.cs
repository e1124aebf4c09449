/*
 * Modal page that lists enum values and reports the chosen one through an OnItemSelected callback.
 * The constructor wires the model's dialog actions. Close runs the callback and pops, Clear resets
 * the selection to default first, and Cancel only pops. A tapped row reaches ItemSelected through
 * the model's command, which stores the value and runs the callback. The page itself does not pop,
 * so the caller's callback decides when to close. ExcludeList and SelectedItem pass straight
 * through to the model.
 */
using System;
using System.Resources;
using LordeZo;
using LordeZo.XF;
using LordeZo.XF.Accessors;
using LordeZo.XF.Fluent;
using LordeZo.XF.Pages;
using Xamarin.Forms;

namespace Utils.XF.Pages
{
	public class EnumListViewPage<T> : UltraContentPage, IEnumListViewPage<T>
		where T : Enum
    {
        /// <summary>
        /// Set once in the constructor, and every member works through it.
        /// </summary>
        IEnumListViewPageModel<T> _model;
		Action _onItemSelected;

		public T[] ExcludeList
		{
			set => _model.ExcludeList = value;
		}

		public T SelectedItem
		{
			get => _model.SelectedItem;
			set => _model.SelectedItem = value;
		}

		public Action OnItemSelected
		{
			set => _onItemSelected = value;
		}

		public EnumListViewPage(IEnumListViewPageModel<T> model)
		{
			_model = model;
			_model.Close = async (s) =>
			{
				_onItemSelected?.Invoke();
				await Navigation.PopModalAsync();
			};

            _model.Clear = async (s) =>
            {
                // default(T) is the enum's 0 value. If no member has it, every row ends up
                // unselected.
                _model.SelectedItem = default;
                _onItemSelected?.Invoke();
				await Navigation.PopModalAsync();
			};

            // Cancel skips the callback, so the caller's bound value is left as it was.
            _model.Cancel = async (s) =>
            {
				await Navigation.PopModalAsync();
            };

			_model.BindingContext = _model;
			// The model's row command now ends in ItemSelected below.
			_model.ItemSelected = ItemSelected;

			BindingContext = _model;

			Build();
		}

		void Build()
		{
			// Each row is a horizontal stack with a bold title and a selection image. Its gesture
			// command is the item's OnClick.
			this.SetContent(
				CollectionView
				    .Foreach(_model.Items, (view, item) => new StackLayout { }
				        .Orientation(StackOrientation.Horizontal)
				        .HorizontalOptions(LayoutOptions.Fill)
				        .VerticalOptions(LayoutOptions.Center)
				        .Margin(11)
				        .Spacing(11)
				        .GestureRecognizerClickCommand(viewModel: item, commandMethodName: nameof(EnumItem<T>.OnClick))
				        .Children(
				            Label
				                .FontSize(16)
				                .FontAttributes(FontAttributes.Bold)
				                .VerticalTextAlignment(TextAlignment.Center)
				                .Expand(0, 1)
				                .Text("Title")
				                .Bindings(viewModel: item),
				            Image
				                .Size(24)
				                .VerticalOptions(LayoutOptions.Center)
				                .BackgroundColor(Color.Black)
				                .Opacity(0)
				                .ToSelected<Label, StackLayout, Image, Image>(
				                    classBinding: "SelectableRow",
				                    contextBinding: nameof(EnumItem<T>.Selected)
				                )
				            )
				            .OnTap((s, e) =>
				            {
				                // Only on UWP does a tap also execute ItemClicked through the
				                // model.
				                if (Device.RuntimePlatform == Device.UWP)
				                {
				                    _model.ExecuteAsyncCommand(nameof(IEnumListViewPageModel<T>.ItemClicked), item);
				                }
				            })
				    )
			);
		}

		void ItemSelected(EnumItem<T> item)
		{
			// The selection is stored first so the callback reads the tapped value through
			// SelectedItem.
			_model.SelectedItem = item.Value;
			_onItemSelected?.Invoke();
		}
	}
}
