// Stands in for UIKit's view controllers: plain controller, navigation controller, alerts, image
// picker, share sheet and printing. Presenting records the presented controller (and its presenter) at once;
// dismissing clears it and runs the completion. Nothing is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using CoreGraphics;

namespace UIKit
{
    public class UIViewController : UIResponder
    {
        UIView view;
        UINavigationItem navigationItem;

        public virtual UIView View
        {
            get
            {
                if (view == null)
                {
                    View = new UIView(UIScreen.MainScreen.Bounds);
                    ViewDidLoad();
                }
                return view;
            }
            set
            {
                if (view != null) view.ViewController = null;
                view = value;
                if (view != null) view.ViewController = this;
            }
        }

        public virtual string Title { get; set; }
        public UIModalPresentationStyle ModalPresentationStyle { get; set; }
        public virtual UINavigationItem NavigationItem => navigationItem ?? (navigationItem = new UINavigationItem());
        public virtual UINavigationController NavigationController => ParentViewController as UINavigationController ?? ParentViewController?.NavigationController;
        public virtual UIViewController ParentViewController { get; internal set; }
        public virtual UIViewController PresentedViewController { get; private set; }
        public virtual UIViewController PresentingViewController { get; private set; }
        public virtual UIUserInterfaceStyle OverrideUserInterfaceStyle { get; set; }
        /// <summary>
        /// Every device orientation but upside down gives Portrait here, landscape included;
        /// UIKit's value follows the interface's actual rotation.
        /// </summary>
        public UIInterfaceOrientation InterfaceOrientation =>
            UIDevice.CurrentDevice.Orientation == UIDeviceOrientation.PortraitUpsideDown ? UIInterfaceOrientation.PortraitUpsideDown : UIInterfaceOrientation.Portrait;
        public override UIResponder NextResponder => view?.Superview ?? (UIResponder)ParentViewController ?? PresentingViewController;

        public virtual void ViewDidLoad() { }
        public virtual void ViewWillAppear(bool animated) { }
        public virtual void ViewDidDisappear(bool animated) { }
        public virtual void ViewWillLayoutSubviews() { }
        public virtual void WillRotate(UIInterfaceOrientation toInterfaceOrientation, double duration) { }

        /// Records the presentation at once: this controller's PresentedViewController is set, the
        /// presented one appears, and the completion runs.
        public virtual void PresentViewController(UIViewController viewControllerToPresent, bool animated, Action completionHandler)
        {
            if (PresentedViewController != null || viewControllerToPresent.PresentingViewController != null)
                return; // UIKit refuses a presentation while one is shown, and logs a warning.
            PresentedViewController = viewControllerToPresent;
            viewControllerToPresent.PresentingViewController = this;
            viewControllerToPresent.ViewWillAppear(animated);
            // The completion runs before this returns; UIKit calls it once the transition has
            // finished, and also calls ViewDidAppear on the presented controller.
            completionHandler?.Invoke();
        }

        /// Dismisses what this controller presented or, when it presents nothing, itself; the completion runs after.
        public virtual void DismissViewController(bool animated, Action completionHandler)
        {
            var presenter = PresentedViewController != null ? this : PresentingViewController;
            var presented = presenter?.PresentedViewController;
            if (presented != null)
            {
                presented.PresentedViewController?.DismissViewController(animated, null);
                // The dismissed controller gets no ViewDidDisappear here, while UIKit calls it.
                presenter.PresentedViewController = null;
                presented.PresentingViewController = null;
            }
            completionHandler?.Invoke();
        }
    }

    public class UINavigationItem : NSObject
    {
        public UIBarButtonItem[] LeftBarButtonItems { get; private set; } = new UIBarButtonItem[0];
        public UIBarButtonItem[] RightBarButtonItems { get; private set; } = new UIBarButtonItem[0];
        public void SetLeftBarButtonItems(UIBarButtonItem[] items, bool animated) => LeftBarButtonItems = items ?? new UIBarButtonItem[0];
        public void SetRightBarButtonItems(UIBarButtonItem[] items, bool animated) => RightBarButtonItems = items ?? new UIBarButtonItem[0];
    }

    public class UINavigationBar : UIView
    {
    }

    public class UINavigationController : UIViewController
    {
        readonly List<UIViewController> stack = new List<UIViewController>();

        public UINavigationController() { }
        public UINavigationController(UIViewController rootViewController) { PushViewController(rootViewController, false); }

        public UINavigationBar NavigationBar { get; } = new UINavigationBar();
        public UIViewController TopViewController => stack.LastOrDefault();

        public virtual void PushViewController(UIViewController viewController, bool animated)
        {
            TopViewController?.View.RemoveFromSuperview();
            TopViewController?.ViewDidDisappear(animated);
            // Pushing a controller already on the stack is accepted here; UIKit throws an
            // NSInvalidArgumentException for it.
            stack.Add(viewController);
            viewController.ParentViewController = this;
            viewController.ViewWillAppear(animated);
            viewController.View.Frame = View.Bounds;
            View.AddSubview(viewController.View);
        }
        public virtual UIViewController PopViewController(bool animated)
        {
            if (stack.Count < 2) return null;
            var top = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            top.View.RemoveFromSuperview();
            top.ViewDidDisappear(animated);
            top.ParentViewController = null;
            TopViewController.ViewWillAppear(animated);
            View.AddSubview(TopViewController.View);
            return top;
        }
        public virtual UIViewController[] PopToRootViewController(bool animated)
        {
            var popped = new List<UIViewController>();
            while (stack.Count > 1) popped.Insert(0, PopViewController(animated));
            return popped.ToArray();
        }
    }

    public enum UIAlertControllerStyle { ActionSheet, Alert }
    public enum UIModalPresentationStyle { FullScreen, PageSheet, FormSheet }
    public enum UIAlertActionStyle { Default, Cancel }

    /// An alert keeps its message and actions; a test taps an action as the user would.
    public class UIAlertAction : NSObject
    {
        Action<UIAlertAction> handler;
        internal UIAlertController Alert;

        public static UIAlertAction Create(string title, UIAlertActionStyle style, Action<UIAlertAction> handler) =>
            new UIAlertAction { Title = title, handler = handler };

        public string Title { get; private set; }

        /// For tests (the user taps the action): the alert closes, then the action's handler runs.
        public void Tap()
        {
            Alert?.DismissViewController(true, null);
            handler?.Invoke(this);
        }
    }

    public class UIAlertController : UIViewController
    {
        readonly List<UIAlertAction> actions = new List<UIAlertAction>();

        public static UIAlertController Create(string title, string message, UIAlertControllerStyle preferredStyle) =>
            new UIAlertController { Title = title, Message = message };

        public string Message { get; set; }
        public UIAlertAction[] Actions => actions.ToArray();
        /// A phone shows an action sheet without a popover.
        public UIPopoverPresentationController PopoverPresentationController => null;

        public void AddAction(UIAlertAction action)
        {
            action.Alert = this;
            actions.Add(action);
        }
    }

    public class UIPopoverPresentationController : NSObject
    {
        public UIView SourceView { get; set; }
        public CGRect SourceRect { get; set; }
    }

    public enum UIImagePickerControllerSourceType { PhotoLibrary, Camera }
    public enum UIImagePickerControllerQualityType { High, Medium, Low }

    public class UIImagePickerMediaPickedEventArgs : EventArgs
    {
        public UIImagePickerMediaPickedEventArgs(NSDictionary info) { Info = info; }

        public NSDictionary Info { get; }
        public NSUrl ImageUrl => Info[UIImagePickerController.ImageUrl] as NSUrl;
    }

    /// This host has no photo library or camera: a picker picks only what a test hands it.
    public class UIImagePickerController : UINavigationController
    {
        public static readonly NSString MediaType = new NSString("UIImagePickerControllerMediaType");
        public static readonly NSString ImageUrl = new NSString("UIImagePickerControllerImageURL");
        public static readonly NSString MediaURL = new NSString("UIImagePickerControllerMediaURL");
        public static readonly NSString OriginalImage = new NSString("UIImagePickerControllerOriginalImage");

        public UIImagePickerControllerSourceType SourceType { get; set; }
        public bool AllowsEditing { get; set; }
        public string[] MediaTypes { get; set; }
        public string VideoExportPreset { get; set; }
        public UIImagePickerControllerQualityType VideoQuality { get; set; }

        public event EventHandler<UIImagePickerMediaPickedEventArgs> FinishedPickingMedia;
        public event EventHandler Canceled;

        /// For tests (the user picks): the picker tells what was picked, keyed as UIKit keys it.
        public void Pick(NSDictionary info) => FinishedPickingMedia?.Invoke(this, new UIImagePickerMediaPickedEventArgs(info));
    }

    public class UIActivity : NSObject { }

    /// The share sheet keeps the items it offers; no other app takes them here.
    public class UIActivityViewController : UIViewController
    {
        public UIActivityViewController(NSObject[] activityItems, UIActivity[] applicationActivities) { ActivityItems = activityItems; }

        public NSObject[] ActivityItems { get; }
    }

    public class UIPrintPageRenderer : NSObject
    {
        public virtual nint NumberOfPages => 0;
        public virtual void DrawContentForPage(nint index, CGRect contentRect) { }
    }

    public delegate void UIPrintInteractionCompletionHandler(UIPrintInteractionController printInteractionController, bool completed, NSError error);

    /// No printer is reachable from this host: presenting completes without printing.
    public class UIPrintInteractionController : NSObject
    {
        static UIPrintInteractionController shared;
        public static UIPrintInteractionController SharedPrintController => shared ?? (shared = new UIPrintInteractionController());

        public UIPrintPageRenderer PrintPageRenderer { get; set; }

        public bool Present(bool animated, UIPrintInteractionCompletionHandler completion)
        {
            completion?.Invoke(this, false, null);
            return true;
        }
    }
}
