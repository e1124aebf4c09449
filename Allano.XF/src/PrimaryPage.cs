/*
 * Builds the main calendar page as a three-row grid: a menu bar of image buttons, a body frame
 * with a header frame laid over it, and an advert strip. The constructor stores the model and
 * helper, sets a refresh delegate and messaging subscriptions, and calls Build. Only after that
 * does it give the model its SetBody callback, which fills the frames Build created. Toolbar items
 * are handed to the model, and their colour and visibility reach the buttons through bindings.
 * Lifecycle events pass navigation, bounds and the initial-view check on to the model.
 */
using System.Linq;
using Xamarin.Forms;
using LordeZo;
using LordeZo.XF;
using LordeZo.XF.Controls;
using LordeZo.XF.Fluent;
using LordeZo.XF.Fluent.Extensions;
using LordeZo.XF.Controls.Helpers;
using Calendar.Standard.XF.Setup;
using Calendar.Standard.XF.Views;
using Autofac;
using Reminders.Standard;
using Reminders.Standard.XF;
using Utils.XF.Ads;

namespace Allano.XF
{
    public partial class PrimaryPage : ContentPage, IPrimaryPage
    {
        /// <summary>
        /// Kept so the calendar-changed handler can clear cached responses before the page is
        /// rebuilt.
        /// </summary>
        Calendar.ICalendarAppHelper _calendarAppHelper;

        /// <summary>
        /// These are created once in Build and reused by Refresh, which places the same instances
        /// into a new grid.
        /// </summary>
        Grid _menuBar;
        Frame _header;
        Frame _body;
        StackLayout _advertBar;

        IPrimaryPageModel _model;

        public PrimaryPage(
            IPrimaryPageModel model,
            IMessagingHelper messagingHelper,
            Calendar.ICalendarAppHelper calendarAppHelper)
        {
            _model = model;
            _calendarAppHelper = calendarAppHelper;
            CalendarAppdelgateOverrides.RefreshPrimaryPage = () =>
            {
                // Lets outside code ask for a relayout of the current content without rebuilding
                // it.
                Content.Invalidate();
            };

            // When messaging is unsupported, no subscriptions are made, and the page then changes
            // only through the model and the refresh delegate.
            if( Messaging.Supported )
            {
                Messaging.Service.SubscribeMessage(
                    Messages.CalendarChanged,
                    (args) => Device.BeginInvokeOnMainThread(
                        () => { _calendarAppHelper.RefreshCachedResponses(); Refresh(); }
                    )
                );

                Messaging.Service.SubscribeMessage<ICalendarView>(
                    Messages.CalendarCreateListDetail,
                    ShowCalendarListDetail
                );
            }

            // Build must run before SetBody is assigned, because the callback writes into _body
            // and _header, which Build creates.
            Build();

            // The model swaps calendar views in: the view goes into the body, its header above.
            _model.SetBody = view =>
            {
                // The cast throws InvalidCastException if the model supplies a view that is not a
                // Xamarin.Forms View.
                _body.Content = (View)view;
                _header.Content = view.HeaderView;
            };
        }

        void UpdateAdvertBar()
        {
            SetAdvertBar(_advertBar);
        }

        void Refresh()
        {

            // A fresh banner control becomes the binding context before SetAdvertBar runs, because
            // that method reads the control from BindingContext.
            var bannerAd = Utils.Container.Resolve<BannerAdvertControl>();
            BindingContext = bannerAd;
            SetAdvertBar(_advertBar);

            // The rows split the height 0.1, 0.8 and 0.1 stars, so 600 units of height gives rows
            // of 60, 480 and 60.
            Content = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(0.8, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) },
                },
                Children =
                {
                    (_menuBar,1,1),
                    (_body,1,2),
                    (_header,1,2),
                    (_advertBar,1,3),
                }
            };
        }

        void Build()
        {
            // Setting BindingContext must come before SetAdvertBar, or the advert bar stays empty.
            var bannerAd = Utils.Container.Resolve<BannerAdvertControl>();
            _advertBar = new StackLayout();

            BindingContext = bannerAd;
            SetAdvertBar(_advertBar);

            // The tree has no list view, search, filter or settings page, so those buttons do
            // nothing.
            var plusIcon = new ToolbarItem { Image = "plus.png", TapAction = () => _model.AddEventPageAsync() };
            var listIcon = new ToolbarItem { Image = "list.png" };
            var calendarIcon = new ToolbarItem { Image = "calendar.png", TapAction = _model.GotoDefaultView };
            var searchIcon = new ToolbarItem { Image = "search.png" };
            var filterIcon = new ToolbarItem { Image = "filter.png" };
            var settingsIcon = new ToolbarItem { Image = "settings.png" };

            var toolbarItems = new[] { plusIcon, listIcon, calendarIcon, searchIcon, filterIcon, settingsIcon };
            _body = FluentLayout.CreateBody().BindContent();
            // The header shares the body's cell and is pinned to the top, so it sits over the
            // body's upper edge instead of stretching across it.
            _header = FluentLayout.CreateBody();
            _header.VerticalOptions = LayoutOptions.Start;

            // One 40-unit row holds six 100-unit columns, one per toolbar item in array order, and
            // AddToToolbar later finds each button by comparing its BindingContext with the item.
            _menuBar = FluentLayout.CreateGrid()
                .SetRow(40)
                .AddColumn(100, r => r.Add(toolbarItems[0].Bind<ImageButton>()))
                .AddColumn(100, r => r.Add(toolbarItems[1].Bind<ImageButton>()))
                .AddColumn(100, r => r.Add(toolbarItems[2].Bind<ImageButton>()))
                .AddColumn(100, r => r.Add(toolbarItems[3].Bind<ImageButton>()))
                .AddColumn(100, r => r.Add(toolbarItems[4].Bind<ImageButton>()))
                .AddColumn(100, r => r.Add(toolbarItems[5].Bind<ImageButton>()))
                .BindContent();
            // This runs only after _menuBar exists, since AddToToolbar searches its children for
            // the matching button.
            foreach (var item in toolbarItems)
                AddToToolbar(item);

            Content = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(0.8, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(0.1, GridUnitType.Star) },
                },
                Children =
                {
                    (_menuBar,1,1),
                    (_body,1,2),
                    (_header,1,2),
                    (_advertBar,1,3),
                }
            };
        }

        void SetAdvertBar(StackLayout stack)
        {
            // Clearing first lets the method run repeatedly without stacking duplicate adverts.
            stack.Children.Clear();
            var ad = Utils.Container.Resolve<IBannerAd>();
            var advertControl = BindingContext as BannerAdvertControl;
            // Nothing is added when the ad is hidden or the binding context is not a
            // BannerAdvertControl, so the bar is left empty.
            if (ad.Visible && advertControl != null)
            {
                advertControl.Margin = new Thickness(200.0);
                advertControl.Padding = new Thickness(200.0);
                advertControl.WidthRequest = 1000;
                advertControl.HeightRequest = 80.0;
                stack.SetOrientation(StackOrientation.Vertical)
                    .Bind()
                    .Children.Add(
                        FluentLayout
                            .CreateRow()
                            .AddColumn(150, r => r.Bound(advertControl))
                            .SetMargins(20.0)
                            .SetHasShadow(false)
                            .Children[0]);
            }
        }

        /// <summary>
        /// Shows the list detail of a calendar on its own page above the main page.
        /// </summary>
        async void ShowCalendarListDetail(ICalendarView view)
        {
            // Each message pushes a new page wrapping the view, and because the method is async
            // void, exceptions from the push do not reach the messaging caller.
            await Navigation.PushAsync(new ContentPage { Content = (View)view });
        }

        /// <summary>
        /// The model keeps the item and colours it; its button shows the image and runs the tap.
        /// </summary>
        void AddToToolbar(ToolbarItem item)
        {
            _model.ToolbarItems.Add(item);
            item.BackgroundColor = _model.BackgroundColor;
            // Single throws unless exactly one button has this item as its binding context.
            var button = _menuBar.Children.OfType<ImageButton>().Single(b => b.BindingContext == item);
            button.SetBinding(ImageButton.SourceProperty, nameof(ToolbarItem.Image));
            button.SetBinding(VisualElement.IsVisibleProperty, nameof(ToolbarItem.Visible));
            // The item holds an RGBA, so a converter turns it into a Color, and a null colour
            // becomes Color.Default.
            button.SetBinding(VisualElement.BackgroundColorProperty, nameof(ToolbarItem.BackgroundColor),
                converter: new Utils.ValueConverters.FuncPropertyConverter<RGBA, Color>(c => c?.ToXFColor() ?? Color.Default));
            // TapAction is read at tap time, so it can be set or replaced after wiring, and items
            // without one do nothing.
            button.Clicked += (sender, e) => item.TapAction?.Invoke();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _model.CheckInitialView();
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // The model receives Navigation once the page has a parent, so it can push pages from
            // there.
            _model.Navigation = Navigation;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // The page's Bounds are passed rather than the width and height arguments.
            _model.BoundsRaw = Bounds;
        }
    }
}
