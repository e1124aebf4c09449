 /*
  * Draws one tappable segment for each entry of Items inside a grid that serves as the frame's
  * content, and tracks which entry is the current Value. Each segment is an inner Grid whose child
  * 0 is a bordered Frame and child 1 is a Label, both bound to the item; UpdateValueChanged,
  * SetGetCaption and Reload all find them by those positions. Tapping a label sets Value, which
  * recolours the segments. Assigning Captions swaps the caption function and relabels them, and
  * style changes from the base setters arrive through Reload. Styles set before Items are read
  * when UpdateItems builds the cells, so the order of assignments does not matter.
  */
 using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using System.Runtime.CompilerServices;

namespace LordeZo.XF.Fluent.Controls {
	public class GenericSegmentedControl<T> : BaseSegmentedControl {
		#region Properties

		private readonly Grid _grid = new Grid();
		private List< T > _items;
		private Dictionary< T, string > _captions;
		private T _value;

		private Grid.IGridList< View > Children => _grid.Children;

		private ColumnDefinitionCollection ColumnDefinitions => _grid.ColumnDefinitions;

		/// <summary>
		/// Compared by reference, so editing the same list and assigning it again does not rebuild
		/// the segments.
		/// </summary>
		public List< T > Items {
			get => _items;
			set
			{
				if ( _items == value )
					return;

				_items = value;
				UpdateItems( _items );
			}
		}

		public Dictionary< T, string > Captions {
			
			get => _captions;
			set
			{
				if ( _captions == value )
					return;

				_captions = value;
				UpdateCaptions( _captions );
			}
		}

		/// <summary>
		/// A null dictionary leaves the previous caption function in place. Otherwise, any item
		/// missing from the dictionary throws KeyNotFoundException when its label is built or
		/// relabelled.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void UpdateCaptions( Dictionary< T, string > value )
		{
			if ( value != null )
				GetCaption = v => value[ v ];
		}

		public T Value {
			get => _value;
			set {
				// The default comparer compares value types by value, so assigning an equal value
				// again causes no recolouring.
				if ( EqualityComparer< T >.Default.Equals( _value, value ) )
					return;

				_value = value;
				UpdateValueChanged();
			}
		}

		/// <summary>
		/// Defaults to the item's ToString, so segments without Captions show the value's own text,
		/// for example an enum member's name.
		/// </summary>
		private Func< T, string > _getCaption {
			get;
			set;
		} = v => v?.ToString();

		internal Func< T, string > GetCaption {
			get => _getCaption;
			set {
				if ( value == null )
					return;

				SetGetCaption( value );
				Reload();
			}
		}

		/// <summary>
		/// Relabels existing segments right away, reading each label's item from its
		/// BindingContext. GetCaption then also calls Reload, which sets the same text again along
		/// with the current styles.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void SetGetCaption( Func< T, string > value )
		{
			_getCaption = value;

			var hasChildren = Children?.Count > 0;
			if ( hasChildren ) {
				foreach ( var view in Children ) {
					var label = ( view as Grid )?.Children[ 1 ] as Label;
					if ( label != null )
						label.Text = _getCaption( ( T )label.BindingContext );
				}
			}
		}

		#endregion

		[MethodImpl( MethodImplOptions.NoInlining )]
		public GenericSegmentedControl() : base()
		{
			Content = _grid;
		}

		#region Layout

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override void LayoutChildren( double x, double y, double width, double height )
		{
			base.LayoutChildren( x, y, width, height );
		}
		#endregion

		#region Updates

		[MethodImpl( MethodImplOptions.NoInlining )]
		private static void OnValueChanged( object bindable, object oldValue, object newValue )
		{
			var control = ( GenericSegmentedControl< T > )bindable;
			control.UpdateValueChanged();
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal void UpdateValueChanged()
		{
			// There is nothing to colour before Items is set, or when Items built no segments.
			if ( _items == null )
				return;

			var hasChildren = Children?.Count > 0;
			if ( !hasChildren )
				return;

			foreach ( var view in Children ) {
				var grid = view as Grid;
				if ( grid == null )
					continue;

				var frame = ( Frame )grid.Children[ 0 ];
				var label = ( Label )grid.Children[ 1 ];

				if ( ( T )grid.BindingContext != null ) {

					// The selected segment gets a filled frame and text in TextColor. The others
					// get a transparent frame and text in SelectedColor, so one colour serves both
					// as the fill and as the unselected text.
					var isSelected = label.BindingContext.Equals( _value );

					frame.BackgroundColor = isSelected ? SelectedColor : Color.Transparent;
					label.TextColor = isSelected ? TextColor : SelectedColor;

				}

			}
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		internal void UpdateItems( List< T > items )
		{
			// Clearing first removes the old segments and columns, so a null list leaves an empty
			// grid.
			Children.Clear();
			ColumnDefinitions.Clear();

			if ( items == null )
				return;

			for ( int i = 0; i < items.Count; i++ ) {
				var item = items[ i ];

				var frame = new Frame {
					BorderColor = SelectedColor,
					CornerRadius = 10,
					Padding = new Thickness( 0 ),
					Margin = new Thickness( -1, 0 )
				};

				var label = new Label {
					BindingContext = item,
					Text = GetCaption( item ),
					TextColor = Equals( Value, item ) ? TextColor : SelectedColor,
					BackgroundColor = Color.Transparent,
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontAttributes = FontAttributes,
					FontFamily = FontFamily,
					FontSize = FontSize,
					HorizontalOptions = new LayoutOptions( LayoutAlignment.Center, true ),
					VerticalOptions = new LayoutOptions( LayoutAlignment.Center, true ),
					GestureRecognizers = {
						new TapGestureRecognizer() {
							// The lambda captures this iteration's item, so each segment's tap
							// sets Value to its own item.
							Command = new Command( () => Value = item )
						}
					}
				};

				var tapAreaGrid = new Grid
				{
					Children = {
						frame,
						label
					},
					BindingContext = item
				};

				// Adds one star column per item except the last. With three items, two columns are
				// defined and the third segment is placed at column 2.
				if ( i != items.Count - 1 )
					ColumnDefinitions.Add( new ColumnDefinition { Width = GridLength.Star } );

				Children.Add( tapAreaGrid, i, 0 );
				// Recolours every segment added so far after each addition, so the selection is
				// shown correctly once the loop ends.
				UpdateValueChanged();
			}
		}

		#endregion

		#region Reload

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override void Reload()
		{
			base.Reload();

			// Style changes made before Items is assigned stop here; UpdateItems reads the current
			// values when it builds the cells.
			if ( _items == null )
				return;

			var hasItems = _items.Count > 0;
			if ( !hasItems )
				return;

			var hasChildren = Children?.Count > 0;
			if ( !hasChildren )
				return;

			foreach ( var view in Children ) {
				var grid = view as Grid;
				if ( grid == null )
					continue;

				// Font and colour changes reach the existing frames and labels here without
				// rebuilding the cells.
				var frame = ( Frame )grid.Children[ 0 ];
				var label = ( Label )grid.Children[ 1 ];
				frame.BorderColor = SelectedColor;
				label.FontFamily = FontFamily;
				label.FontSize = FontSize;
				label.FontAttributes = FontAttributes;

				if ( ( T )grid.BindingContext != null ) {

					var isSelected = label.BindingContext.Equals( _value );
					frame.BackgroundColor = isSelected ? SelectedColor : Color.Transparent;
					label.TextColor = isSelected ? TextColor : SelectedColor;

					// Also rewrites the captions, so a caption function set through GetCaption is
					// shown.
					label.Text = _getCaption( ( T )label.BindingContext );
				}
			}
		}

		#endregion
	}
}
