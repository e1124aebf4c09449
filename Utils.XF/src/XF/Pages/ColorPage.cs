/*
 * A modal color picker page that keeps its state in an injected IColorPageModel and only wires
 * that model to navigation and layout. The constructor points the model's Close, Clear and Cancel
 * actions at modal pops, mirrors every model change onto the page helper's background, then sets
 * the binding context and builds the view once. A caller such as PresentColorPage resolves the
 * page, sets AlphaEnabled, SelectedColor and OnColorSelected, and pushes it wrapped in a
 * NavigationPage. Sliders write channel values into the model, and labels, the preview box and the
 * buttons read back from it through bindings.
 */
using System;
using LordeZo;
using LordeZo.XF;
using LordeZo.XF.Accessors;
using LordeZo.XF.Fluent;
using LordeZo.XF.Pages;
using Utils.XF.Extensions;
using Xamarin.Forms;

namespace Utils.XF.Pages
{
    /// <summary>
    /// Modal color picker. Close and Clear run the caller's callback and then pop, while Cancel
    /// only pops, so the caller's value is left untouched.
    /// </summary>
    public class ColorPage : UltraContentPage, IColorPage
    {
        /// <summary>
        /// Holds every piece of color state; the page stores nothing of its own apart from the
        /// callback below.
        /// </summary>
        IColorPageModel _model;
        /// <summary>
        /// Null until a caller assigns OnColorSelected; the null-conditional invokes then let Close
        /// and Clear simply pop.
        /// </summary>
        Action _onColorSelected;

        /// <summary>
        /// Passes straight through to the model; with ColorPageModel the setter also copies the
        /// value into Color, so the preview starts from it.
        /// </summary>
        public RGBA SelectedColor
        {
            get => _model.SelectedColor;
            set => _model.SelectedColor = value;
        }

        /// <summary>
        /// Write-only; with ColorPageModel a write resets Color to a grey default, so callers set
        /// this before SelectedColor, as PresentColorPage does.
        /// </summary>
        public bool AlphaEnabled
        {
            set => _model.AlphaEnabled = value;
        }

        /// <summary>
        /// Write-only and replaced on each set, so only the last callback assigned is ever run.
        /// </summary>
        public Action OnColorSelected
        {
            set => _onColorSelected = value;
        }

        public ColorPage(IColorPageModel model, IPageHelper pageHelper)
        {
            // Must be assigned first, because each lambda below and Build read _model.
            _model = model;

            // The callback runs before the pop, so the caller reads the model's color while this
            // page is still on the stack.
            _model.Close = async (s) =>
            {
                _onColorSelected?.Invoke();
                // Pops the topmost modal, which is the NavigationPage wrapper when the page was
                // pushed by PresentColorPage.
                await Navigation.PopModalAsync();
            };

            _model.Clear = async (s) =>
            {
                // Clear sets Color to null before the callback, so the caller gets a null color.
                _model.Color = null;
                _onColorSelected?.Invoke();
                await Navigation.PopModalAsync();
            };

            // Leaves both the model and the caller's callback untouched, so nothing is written
            // back.
            _model.Cancel = async (s) =>
            {
                await Navigation.PopModalAsync();
            };

            // The model is made its own binding context, matching the wiring in EnumListViewPage.
            _model.BindingContext = _model;

            // Every change to the model pushes the current color to the shared page helper as a
            // live preview.
            _model.OnChanged((x) =>
            {
                // After Clear this pushes a null color to the helper, because Color was set to
                // null just before.
                pageHelper.BackgroundColor = _model.Color;
            });

            // The binding context is set before Build so the bindings created there resolve
            // against this model.
            BindingContext = _model;

            // Runs only once, so later changes reach the view through bindings rather than a
            // rebuild.
            Build();
        }

        /// <summary>
        /// Builds a vertical stack: a preview box bound to Color, a bold label and a slider for
        /// each channel, the alpha controls, a spacer, and a row of buttons from ButtonCommands.
        /// </summary>
        void Build()
        {
            // The red, green and blue sliders run 0 to 255 and cast to int, so 127.8 becomes 127;
            // the alpha slider runs 0 to 100 and is divided by its Maximum, so 50 becomes 0.5.
            // Each slider starts at 0. The alpha label shows only when SelectedColor's alpha is
            // above 0, while the alpha slider shows at 0 or above, so at an alpha of exactly 0 the
            // slider appears without its label.
            this.SetContent(Stack
                .Orientation(StackOrientation.Vertical)
                .VerticalOptions(LayoutOptions.Fill)
                .Spacing(11)
                .Margin(12)
                .Children(
                    BoxView.Bindings(key: nameof(IColorPageModel.Color))
                        .Ratio(0.5)
                        .Height(64),
                    Label
                        .FontAttributes(FontAttributes.Bold)
                        .FontSize(16)
                        .VerticalTextAlignment(TextAlignment.Center)
                        .HorizontalTextAlignment(TextAlignment.Center)
                        .Text("Red")
                        .Bindings(key: nameof(IColorPageModel.Red)),
                    Slider
                        .Height(24)
                        .Margin(8, 0)
                        .Underline()
                        .TrackShow()
                        .TintColor(Color.Black)
                        .Maximum(255)
                        .Minimum(0)
                        .Value(0)
                        .OnChangedUpdateViewModelProperty<Slider, float, int>(nameof(ColorPageModel.Red), (s, x) => (int)x),
                    Label
                        .FontAttributes(FontAttributes.Bold)
                        .FontSize(16)
                        .VerticalTextAlignment(TextAlignment.Center)
                        .HorizontalTextAlignment(TextAlignment.Center)
                        .Text("Green")
                        .Bindings(key: nameof(IColorPageModel.Green)),
                    Slider
                        .Height(24)
                        .Margin(8, 0)
                        .Underline()
                        .TrackShow()
                        .TintColor(Color.Black)
                        .Maximum(255)
                        .Minimum(0)
                        .Value(0)
                        .OnChangedUpdateViewModelProperty<Slider, float, int>(nameof(ColorPageModel.Green), (s, x) => (int)x),
                    Label
                        .FontAttributes(FontAttributes.Bold)
                        .FontSize(16)
                        .VerticalTextAlignment(TextAlignment.Center)
                        .HorizontalTextAlignment(TextAlignment.Center)
                        .Text("Blue")
                        .Bindings(key: nameof(IColorPageModel.Blue)),
                    Slider
                        .Height(24)
                        .Margin(8, 0)
                        .Underline()
                        .TrackShow()
                        .TintColor(Color.Black)
                        .Maximum(255)
                        .Minimum(0)
                        .Value(0)
                        .OnChangedUpdateViewModelProperty<Slider, float, int>(nameof(ColorPageModel.Blue), (s, x) => (int)x),
                    WrapperLayout
                        .Children(
                            Label
                                .FontAttributes(FontAttributes.Bold)
                                .FontSize(16)
                                .VerticalTextAlignment(TextAlignment.Center)
                                .HorizontalTextAlignment(TextAlignment.Center)
                                .Text("Alpha")
                                .Bindings(key: nameof(IColorPageModel.Alpha))
                        )
                        .ShowElementCondition(x => ((RGBA)x[nameof(IColorPageModel.SelectedColor)]).Alpha > 0),
                    Slider
                        .Height(24)
                        .Margin(8, 0)
                        .Underline()
                        .TrackShow()
                        .TintColor(Color.Black)
                        .Maximum(100)
                        .Minimum(0)
                        .Value(0)
                        .OnChangedUpdateViewModelProperty<Slider, float, float>(
                            nameof(ColorPageModel.Alpha),
                            (s, x) => x / (float)s.Maximum
                        )
                        .ShowElementCondition(x => ((RGBA)x[nameof(IColorPageModel.SelectedColor)]).Alpha >= 0),
                    Space,
                    new StackLayout()
                        .Orientation(StackOrientation.Horizontal)
                        .Spacing(11)
                        .Foreach(_model.ButtonCommands, x =>
                            BoxView
                                .Ratio(calculator: container =>
                                {
                                    // Each button takes an equal share of the width less 0.0225 to
                                    // leave room for the spacing; with 3 buttons the ratio is
                                    // about 0.311.
                                    return 1.0 / _model.ButtonCommands.Count - 0.0225;
                                })
                                .Aspect(Aspect.AspectFit)
                                .Color(Color.Black)
                                .Height(48)
                                .Underline()
                                .Shadow()
                                .CornerRadius(8)
                                .GestureRecognizerClickCommand(binding: x.Key)
                                .Bindings(viewModel: x)
                                .OnSizeAllocated((b, width, height) => {
                                    // The corner radius is half the shorter side, which makes a
                                    // circle or pill shape whatever size is allocated.
                                    b.CornerRadius = (float)Math.Min(width, height) / 2f;
                                })
                                .Underline()
                        )
                )
            );
        }
    }
}
