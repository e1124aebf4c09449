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
                // which gives about 150 ms for the pass to settle. Each pass reapplies the frame
                // settings below.
                for (int i = 0; i < 3; i++)
                {
                    await System.Threading.Tasks.Task.Delay(50);
                    LayoutChildren(X, Y, Width, Height);
                }
            };

            Content = grid;
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren(x, y, width, height);

            // With no items there are no label and frame pairs to adjust.
            if (grid is null || grid.Children.Count == 0)
                return;

            for (var index = 0; index < grid.Children.Count; index = index + 2)
            {
                // Each item adds two children in a row, its label then its frame, so the frame of
                // the pair that starts at index is always at index + 1.
                var frame = (Frame)grid.Children[index + 1];
                frame.CornerRadius = 7;
                frame.HasShadow = false;
                frame.Padding = 1;
            }
        }

        static void OnSelectedIndexChanged(object bindable, object oldValue, object newValue)
        {
            ((SegmentedControl)bindable).UpdateSelectedIndex((int)newValue);
        }

        void UpdateSelectedIndex(int selectedItem)
        {
            if (grid is null)
                return;

            // Item n sits at children 2n (label) and 2n + 1 (frame). For example, item 2 is child
            // 4 and child 5. The label of the previously selected item loses its highlight first.
            grid.Children[selectedLabelIndex * 2].BackgroundColor = Color.Transparent;
            // selectedItem must be within 0 .. item count - 1, or the child lookup throws.
            var label = (Label)((Frame)grid.Children[selectedItem * 2 + 1]).Content;
            label.BackgroundColor = (Color)GetValue(SelectedColorProperty);

            selectedLabelIndex = selectedItem;

            // The bindable property only raises a change when the value differs. So when this runs
            // from OnSelectedIndexChanged, writing the same value back does not call it again.
            // When it runs from the plain setter, this write pushes the value out through the
            // two-way binding.
            SetValue(SelectedIndexProperty, selectedItem);
        }

        static void OnSelectedColorChanged(object bindable, object oldValue, object newValue)
        {
            var segmentedControl = (SegmentedControl)bindable;

            // The selected colour also becomes the control's own background, which shows around
            // the segments through the 1-unit padding.
            segmentedControl.BackgroundColor = (Color)newValue;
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

                // Only the first item is highlighted when the list is built, whatever
                // SelectedIndex holds.
                if (index == 0)
                {
                    label.BackgroundColor = (Color)GetValue(SelectedColorProperty);
                }

                var frame = new Frame
                {
                    Content = label,
                    BackgroundColor = index == 0 ? (Color)GetValue(SelectedColorProperty) : Color.Transparent,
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
                        SelectedIndex = index;
                    })
                };

                // The tap is attached to the frame, which is added after the label and so sits
                // above it.
                frame.GestureRecognizers.Add(labelGesture);

                // define in which column place label
                grid.Children.Add(label, index * 2, index * 2);

                grid.Children.Add(frame, index * 2 + 1, index * 2 + 1);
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
