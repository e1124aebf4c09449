using System;
using System.Runtime.CompilerServices;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;

namespace LordeZo.XF.Fluent.Controls
{
    public class SegmentedControl : Frame
    {
        Grid grid;
        int selectedLabelIndex;

        public List<string> Items
        {
            set
            {
                UpdateItems(value);
            }
        }

        public int VerticalPadding
        {
            set
            {
                // Only the top and bottom change; the left and right values are kept.
                Padding = new Thickness(Padding.Left, value, Padding.Right, value);
            }
        }

        public int HorizontalPadding
        {
            set
            {
                // Only the left and right change; the top and bottom values are kept.
                Padding = new Thickness(value, Padding.Top, value, Padding.Bottom);
            }
        }

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(
                nameof(SelectedIndex),
                typeof(int),
                typeof(SegmentedControl),
                0,
                BindingMode.TwoWay,
                propertyChanged: OnSelectedIndexChanged);

        public int SelectedIndex
        {
            set
            {
                UpdateSelectedIndex(value);
            }
        }

        public static readonly BindableProperty SelectedColorProperty =
            BindableProperty.Create(
                nameof(SelectedColor),
                typeof(Color),
                typeof(SegmentedControl),
                Color.Blue,
                propertyChanged: OnSelectedColorChanged);

        public Color SelectedColor
        {
            set
            {
                SetValue(SelectedColorProperty, value);
            }
        }

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(
                nameof(TextColor),
                typeof(Color),
                typeof(SegmentedControl),
                Color.Black,
                propertyChanged: OnTextColorChanged);

        public Color TextColor
        {
            set
            {
                SetValue(TextColorProperty, value);
            }
        }

        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create(
                nameof(FontAttributes),
                typeof(FontAttributes),
                typeof(SegmentedControl),
                FontAttributes.Bold,
                propertyChanged: Reload);

        public FontAttributes FontAttributes
        {
            set
            {
                SetValue(FontAttributesProperty, value);
            }
        }

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(
                nameof(FontFamily),
                typeof(string),
                typeof(SegmentedControl),
                null,
                propertyChanged: Reload);

        public string FontFamily
        {
            set
            {
                SetValue(FontFamilyProperty, value);
            }
        }

        /// <summary>
        /// The default size is read once, when the type is first used.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(
                nameof(FontSize),
                typeof(double),
                typeof(SegmentedControl),
                Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                propertyChanged: Reload);

        [TypeConverter(typeof(FontSizeConverter))]
        public double FontSize
        {
            set
            {
                SetValue(FontSizeProperty, value);
            }
        }

        public SegmentedControl()
        {
            BackgroundColor = Color.White;
            CornerRadius = 8;
            Padding = new Thickness(1);
            HasShadow = false;

            grid = new Grid
            {
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
            grid.SizeChanged += async (sender, args) =>
            {
                // The layout runs again three times, 50 ms apart, after the grid changes size,
                // which gives about 150 ms for the pass to settle. Each pass lays the content out
                // inside the padding, in the control's own coordinates, and reapplies the frame
                // settings below.
                for (int i = 0; i < 3; i++)
                {
                    await System.Threading.Tasks.Task.Delay(50);
                    LayoutChildren(Padding.Left, Padding.Top, Width - Padding.HorizontalThickness, Height - Padding.VerticalThickness);
                }
            };

            Content = grid;
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren(x, y, width, height);

            // With no items there are no frames to adjust.
            if (grid is null || grid.Children.Count == 0)
                return;

            for (var index = 0; index < grid.Children.Count; index++)
            {
                // Each item adds one child, its frame, which holds the item's label.
                var frame = (Frame)grid.Children[index];
                frame.CornerRadius = 7;
                frame.HasShadow = false;
                frame.Padding = 1;
            }
        }

        static void OnSelectedIndexChanged(object bindable, object oldValue, object newValue)
        {
            ((SegmentedControl)bindable).UpdateSelectedIndex((int)newValue);
        }

        void UpdateSelectedIndex(int selectedIndex)
        {
            if (grid is null)
                return;

            // Before the items are set there is nothing to colour: the value is kept below, and
            // the items are built with it highlighted.
            if (grid.Children.Count > 0)
            {
                // Item n is child n, a frame holding the item's label. The previously selected
                // item loses its highlight and takes the unselected text colour first.
                var oldFrame = (Frame)grid.Children[selectedLabelIndex];
                oldFrame.BackgroundColor = Color.Transparent;
                oldFrame.Content.BackgroundColor = Color.Transparent;
                ((Label)oldFrame.Content).TextColor = (Color)GetValue(SelectedColorProperty);
                // selectedIndex must be within 0 .. item count - 1, or the child lookup throws.
                var label = (Label)((Frame)grid.Children[selectedIndex]).Content;
                label.BackgroundColor = (Color)GetValue(SelectedColorProperty);
                label.TextColor = (Color)GetValue(TextColorProperty);
            }

            selectedLabelIndex = selectedIndex;

            // The bindable property only raises a change when the value differs. So when this runs
            // from OnSelectedIndexChanged, writing the same value back does not call it again.
            // When it runs from the plain setter, this write pushes the value out through the
            // two-way binding.
            SetValue(SelectedIndexProperty, selectedIndex);
        }

        static void OnSelectedColorChanged(object bindable, object oldValue, object newValue)
        {
            var segmentedControl = (SegmentedControl)bindable;

            // The selected colour also outlines the control, in the 1-unit padding around the
            // segments.
            segmentedControl.BorderColor = (Color)newValue;

            // Labels and frames take their colours only when they are built, so the items must be
            // rebuilt.
            Reload(segmentedControl, oldValue, newValue);
        }

        static void OnTextColorChanged(object bindable, object oldValue, object newValue)
        {
            var segmentedControl = (SegmentedControl)bindable;

            // Text colour is applied to each label only when it is built, so the items must be
            // rebuilt.
            Reload(segmentedControl, oldValue, newValue);
        }

        void UpdateItems(List<string> items)
        {
            if (grid is null)
                return;

            // The grid is rebuilt from scratch, so any earlier labels, frames and gesture handlers
            // are dropped.
            grid.Children.Clear();

            grid.RowDefinitions.Clear();

            grid.ColumnDefinitions.Clear();

            grid.VerticalOptions = LayoutOptions.Fill;

            grid.HorizontalOptions = LayoutOptions.Fill;

            // define rows - makes up top row and only row
            grid.RowDefinitions.Add(
                new RowDefinition
                {
                    Height = GridLength.Auto
                });

            // add:
            // - a column for each item
            // - a divider column in between each item
            for (var i = 0; i < items.Count; i++)
            {
                // define column for item - **1** is the width
                grid.ColumnDefinitions.Add(
                    new ColumnDefinition
                    {
                        Width = new GridLength(1, GridUnitType.Star)
                    });

                // define column for divider - he has .Auto width
                if (i < items.Count - 1)
                {
                    // Dividers go only between items. For example, 3 items give 5 columns: star,
                    // auto, star, auto, star.
                    grid.ColumnDefinitions.Add(
                        new ColumnDefinition
                        {
                            Width = GridLength.Auto
                        });
                }
            }

            for (var index = 0; index < items.Count; index++)
            {
                var item = items[index];
                // The tap below selects this item's own index: the loop variable has moved past
                // the last item by the time it runs.
                var itemIndex = index;

                var label = new Label
                {
                    Text = item,
                    AutomationId = item,
                    Margin = 2,
                    TextColor = index == (int)GetValue(SelectedIndexProperty) ? (Color)GetValue(TextColorProperty) : (Color)GetValue(SelectedColorProperty),
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                };

                label.FontAttributes = (FontAttributes)GetValue(FontAttributesProperty);
                label.FontFamily = (string)GetValue(FontFamilyProperty);
                label.FontSize = (double)GetValue(FontSizeProperty);

                // The item at SelectedIndex is highlighted when the list is built.
                if (index == (int)GetValue(SelectedIndexProperty))
                {
                    label.BackgroundColor = (Color)GetValue(SelectedColorProperty);
                }

                var frame = new Frame
                {
                    Content = label,
                    BackgroundColor = index == (int)GetValue(SelectedIndexProperty) ? (Color)GetValue(SelectedColorProperty) : Color.Transparent,
                    HasShadow = false,
                    CornerRadius = 8,
                    Padding = 0,
                    Margin = 2
                };

                var labelGesture = new TapGestureRecognizer
                {
                    Command = new Command(() =>
                    {
                        // Every frame's highlight is cleared before the tapped label is coloured.
                        foreach (var child in grid.Children)
                        {
                            if (child.GetType() == typeof(Frame))
                            {
                                if (child.BackgroundColor != Color.Transparent)
                                {
                                    child.BackgroundColor = Color.Transparent;
                                }
                            }
                        }
                        label.BackgroundColor = (Color)GetValue(SelectedColorProperty);

                        // Going through the setter also moves the highlight via
                        // UpdateSelectedIndex and writes the bindable value.
                        SelectedIndex = itemIndex;
                    })
                };

                // The tap is attached to the frame, which holds the label.
                frame.GestureRecognizers.Add(labelGesture);

                // define in which column place the item: its frame, in the only row
                grid.Children.Add(frame, index * 2, 0);
            }
        }

        /// <summary>
        /// Font and colour changes take effect only through this full rebuild. The current item
        /// texts are collected from the frames in child order.
        /// </summary>
        static void Reload(BindableObject bindable, object oldValue, object newValue)
        {
            var segmentedControl = (SegmentedControl)bindable;

            // The grid must exist here, because the field is read without a null check.
            segmentedControl.UpdateItems(
                segmentedControl.grid.Children.Where(x => x.GetType() == typeof(Frame))
                    .Cast<VisualElement>()
                    .ToList()
                    .Select(x => ((Label)((Frame)x).Content).AutomationId)
                    .ToList());
        }
    }
}
