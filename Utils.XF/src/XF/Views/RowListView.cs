using System;
using System.Linq;
using Xamarin.Forms;

namespace Utils.XF
{
	/// <summary>
	/// A list of rows built by a template function from each item. A tap on a row's frame raises
	/// ItemTapped, a tap on its first image (the check box) CheckboxTapped, each with the frame as
	/// sender.
	/// </summary>
	public class RowListView<T> : ListView
	{
		public EventHandler ItemTapped { get; set; }

		public EventHandler CheckboxTapped { get; set; }

		public bool AddEnhancedGestureRecognizer { get; set; }

		public RowListView() : base(ListViewCachingStrategy.RetainElement)
		{
			HasUnevenRows = true;
		}

		/// <summary>
		/// Shows the collection at path on source, one row per item made by template.
		/// </summary>
		public void Bind(object source, string path, Func<T, object> template)
		{
			ItemTemplate = new RowTemplateSelector(this, template);
			BindingContext = source;
			SetBinding(ItemsSourceProperty, new Xamarin.Forms.Binding(path));
		}

		class RowTemplateSelector : DataTemplateSelector
		{
			readonly RowListView<T> _list;
			readonly Func<T, object> _template;

			public RowTemplateSelector(RowListView<T> list, Func<T, object> template)
			{
				_list = list;
				_template = template;
			}

			protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => new DataTemplate(() => _list.MakeRow((T)item, _template));
		}

		object MakeRow(T item, Func<T, object> template)
		{
			var row = template(item);
			if ((row as ViewCell)?.View is Frame frame)
			{
				frame.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => ItemTapped?.Invoke(frame, EventArgs.Empty)) });
				var checkBox = (frame.Content as Layout<View>)?.Children.OfType<Image>().FirstOrDefault();
				checkBox?.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => CheckboxTapped?.Invoke(frame, EventArgs.Empty)) });
			}
			return row;
		}
	}
}
