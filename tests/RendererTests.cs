/*
 * Runs the app on iOS and checks that custom Forms elements appear through their native renderers.
 * Each rendering test builds its element inside a factory passed to Show, which starts the app,
 * pushes a page holding the element, runs the main loop until idle and returns the renderer. The
 * tests then inspect the native views, or fire their gesture recognizers, and compare the results
 * with the element's properties or handlers. The menu test instead starts the app directly and
 * follows which view controller the dialogue helper reports as presenting.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation;
using UIKit;
using Utils.XF.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Xunit;

namespace Tests
{
    public class RendererTests
    {
        // Starts program A, pushes a page holding the view made after the start and returns the view's renderer.
        static IVisualElementRenderer Show(System.Func<View> make)
        {
            var navigation = StartTests.Start(typeof(myCalPRO.iOS.Application));
            var view = make();
            // The push is not awaited, so the main loop is run until idle before the renderer is
            // looked up.
            navigation.PushAsync(new ContentPage { Content = new StackLayout { Children = { view } } });
            MainLoop.RunUntilIdle();
            return Platform.GetRenderer(view);
        }

        /// <summary>
        /// Yields the view itself and then all its descendants depth-first, so a root with children
        /// A (holding a1) and B gives root, A, a1, B.
        /// </summary>
        static IEnumerable<UIView> All(UIView view) => view.Subviews.SelectMany(All).Prepend(view);

        [Fact]
        public void APushedFrameShowsItsOutlineAndItsSwitchFollowsTheElement()
        {
            var toggle = new Switch { IsToggled = true };
            var frame = new Utils.EnhancedFrame(toggle) { BorderColor = Color.Red };
            var renderer = Show(() => frame);

            var native = Assert.IsType<Utils.EnhancedFrameRenderer>(renderer);
            Assert.Equal(Color.Red.ToCGColor(), native.Layer.BorderColor);
            var control = ((LordeZo.XF.iOS.Renderers.UltraSwitchRenderer)Platform.GetRenderer(toggle)).Control;
            Assert.True(control.On);
            // The main loop is not run again here, so the native switch must follow the element's
            // change at once.
            toggle.IsToggled = false;
            Assert.False(control.On);
        }

        [Fact]
        public void ATouchOnAViewReachesItsTouchEffect()
        {
            TouchEffect effect = null;
            // The effect is assigned inside the factory so the test keeps the very instance
            // attached to the rendered view.
            var renderer = Show(() => new BoxView { Effects = { (effect = new TouchEffect()) } });
            TouchActionEventArgs touch = null;
            // If the event is never raised, touch stays null and the assertions below throw.
            effect.TouchAction += (sender, args) => touch = args;

            // Single throws unless the native view carries exactly one recognizer; the point (3,
            // 4) must arrive unchanged as the touch location.
            renderer.NativeView.GestureRecognizers.Single().Fire(new CoreGraphics.CGPoint(3, 4), UIGestureRecognizerState.Began);

            Assert.Equal(TouchActionType.Pressed, touch.Type);
            Assert.Equal(new Point(3, 4), touch.Location);
        }

        [Fact]
        public void ATableShowsItsCellsThroughTheirRenderers()
        {
            var table = new TableView { Root = { new TableSection {
                new EntryCell { Label = "Title", Text = "Lunch" },
                new Utils.TickCell { Ticked = true } } } };
            var renderer = Show(() => table);

            // Rows are taken from the native table's subviews and expected in section order: entry
            // cell first, tick cell second.
            var rows = ((TableViewRenderer)renderer).Control.Subviews.OfType<UITableViewCell>().ToArray();
            var entry = Assert.IsType<EntryCellRenderer.EntryCellTableViewCell>(rows[0]);
            Assert.Equal(("Title", "Lunch"), (entry.TextLabel.Text, entry.TextField.Text));
            Assert.IsType<UIToolbar>(entry.TextField.InputAccessoryView);
            Assert.Equal(UITableViewCellAccessory.Checkmark, rows[1].AccessoryType);
        }

        [Fact]
        public void AShownMenuHoldsItsItemsAsButtonsThatRunTheirAction()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var copied = false;
            // Records the presenting controller before the menu shows, so the end of the test can
            // check it is restored.
            var page = Utils.Dialogue.PresentingVC;
            new Utils.EnhancedFrameMenu { MenuItems = new Dictionary<FormattedString, System.Action> {
                [new FormattedString { Spans = { new Span { Text = "Copy" } } }] = () => copied = true,
                [new FormattedString { Spans = { new Span { Text = "Delete" } } }] = () => { } } }.Show();

            var bubble = Assert.IsType<Utils.BubbleFromRectController>(Utils.Dialogue.PresentingVC);
            var buttons = All(bubble.View).OfType<UIButton>().ToArray();
            Assert.Equal(new[] { "Copy", "Delete" }, buttons.Select(b => b.TitleLabel.Text));
            // Tapping the first button, "Copy", should run its action and close the bubble.
            buttons[0].GestureRecognizers.Single().Fire();

            Assert.True(copied);
            Assert.Same(page, Utils.Dialogue.PresentingVC);
        }
    }
}
