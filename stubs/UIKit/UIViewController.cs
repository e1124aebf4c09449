// Stands in for UIKit's view controllers: plain controller, navigation controller, alerts, image
// picker, share sheet, popovers and printing. Presenting records the presented controller (and its
// presenter) at once; dismissing clears it and runs the completion. Nothing is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using CoreGraphics;

namespace UIKit
{
    public enum UIModalPresentationStyle { FullScreen, PageSheet, FormSheet, CurrentContext, Custom, OverFullScreen, OverCurrentContext, Popover, None = -1, Automatic = -2 }

    public class UIViewController : UIResponder
    {
        UIView view;
        UINavigationItem navigationItem;
        UIPopoverPresentationController popover;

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
        public virtual UINavigationItem NavigationItem => navigationItem ?? (navigationItem = new UINavigationItem());
        public virtual UINavigationController NavigationController => ParentViewController as UINavigationController ?? ParentViewController?.NavigationController;
        public virtual UIViewController ParentViewController { get; internal set; }
        public virtual UIViewController PresentedViewController { get; private set; }
        public virtual UIViewController PresentingViewController { get; private set; }
        public virtual UIModalPresentationStyle ModalPresentationStyle { get; set; } = UIModalPresentationStyle.FullScreen;
        public virtual UIUserInterfaceStyle OverrideUserInterfaceStyle { get; set; }
        public UIInterfaceOrientation InterfaceOrientation =>
            UIDevice.CurrentDevice.Orientation == UIDeviceOrientation.LandscapeLeft ? UIInterfaceOrientation.LandscapeRight
            : UIDevice.CurrentDevice.Orientation == UIDeviceOrientation.LandscapeRight ? UIInterfaceOrientation.LandscapeLeft
            : UIDevice.CurrentDevice.Orientation == UIDeviceOrientation.PortraitUpsideDown ? UIInterfaceOrientation.PortraitUpsideDown : UIInterfaceOrientation.Portrait;
        public override UIResponder NextResponder => view?.Superview ?? (UIResponder)ParentViewController ?? PresentingViewController;

        /// There on an iPad for popovers and action sheets (where UIKit wants a source view), else null.
        public UIPopoverPresentationController PopoverPresentationController =>
            ModalPresentationStyle == UIModalPresentationStyle.Popover
            || UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad && this is UIAlertController a && a.PreferredStyle == UIAlertControllerStyle.ActionSheet
                ? popover ?? (popover = new UIPopoverPresentationController()) : null;

        public virtual void ViewDidLoad() { }
        public virtual void ViewWillAppear(bool animated) { }
        public virtual void ViewWillLayoutSubviews() { }
        public virtual void WillRotate(UIInterfaceOrientation toInterfaceOrientation, double duration) { }

        /// Records the presentation at once: this controller's PresentedViewController is set, the
        /// presented one appears, and the completion runs.
        public virtual void PresentViewController(UIViewController viewControllerToPresent, bool animated, Action completionHandler)
        {
            if (viewControllerToPresent == null) throw new ArgumentNullException(nameof(viewControllerToPresent));
            if (PresentedViewController != null || viewControllerToPresent.PresentingViewController != null)
                return; // UIKit refuses a presentation while one is shown, and logs a warning.
            PresentedViewController = viewControllerToPresent;
            viewControllerToPresent.PresentingViewController = this;
            viewControllerToPresent.ViewWillAppear(animated);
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
        public UINavigationBar() : base(new CGRect(0, 0, (double)UIScreen.MainScreen.Bounds.Width, 44)) { }
    }

    public class UINavigationController : UIViewController
    {
        readonly List<UIViewController> stack = new List<UIViewController>();

        public UINavigationController() { }
        public UINavigationController(UIViewController rootViewController) { PushViewController(rootViewController, false); }

        public UINavigationBar NavigationBar { get; } = new UINavigationBar();
        public UIViewController[] ViewControllers => stack.ToArray();
        public UIViewController TopViewController => stack.LastOrDefault();

        public virtual void PushViewController(UIViewController viewController, bool animated)
        {
            TopViewController?.View.RemoveFromSuperview();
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

    public class UIPopoverPresentationController : NSObject
    {
        public UIView SourceView { get; set; }
        public CGRect SourceRect { get; set; }
    }

    public enum UIAlertControllerStyle { ActionSheet, Alert }
    public enum UIAlertActionStyle { Default, Cancel, Destructive }

    public class UIAlertAction : NSObject
    {
        UIAlertAction(string title, UIAlertActionStyle style, Action<UIAlertAction> handler) { Title = title; Style = style; Handler = handler; }
        public static UIAlertAction Create(string title, UIAlertActionStyle style, Action<UIAlertAction> handler) => new UIAlertAction(title, style, handler);
        public string Title { get; }
        public UIAlertActionStyle Style { get; }
        public Action<UIAlertAction> Handler { get; }
    }

    public class UIAlertController : UIViewController
    {
        readonly List<UIAlertAction> actions = new List<UIAlertAction>();

        public static UIAlertController Create(string title, string message, UIAlertControllerStyle preferredStyle) =>
            new UIAlertController { Title = title, Message = message, PreferredStyle = preferredStyle };

        public string Message { get; set; }
        public UIAlertControllerStyle PreferredStyle { get; private set; }
        public UIAlertAction[] Actions => actions.ToArray();
        public void AddAction(UIAlertAction action) => actions.Add(action);

        /// A user's tap on an action: the alert is dismissed, then the action's handler runs.
        public void Tap(UIAlertAction action)
        {
            DismissViewController(true, null);
            action.Handler?.Invoke(action);
        }
        public void Tap(string title) => Tap(actions.First(a => a.Title == title));
    }

    public enum UIImagePickerControllerSourceType { PhotoLibrary, Camera, SavedPhotosAlbum }
    public enum UIImagePickerControllerQualityType { High, Medium, Low }

    public class UIImagePickerMediaPickedEventArgs : EventArgs
    {
        public UIImagePickerMediaPickedEventArgs(NSDictionary info) { Info = info; }
        public NSDictionary Info { get; }
        public UIImage OriginalImage => Info?[UIImagePickerController.OriginalImage] as UIImage;
        public NSUrl ImageUrl => Info?[UIImagePickerController.ImageUrl] as NSUrl;
    }

    public class UIImagePickerController : UINavigationController
    {
        public static readonly NSString MediaType = new NSString("UIImagePickerControllerMediaType");
        public static readonly NSString OriginalImage = new NSString("UIImagePickerControllerOriginalImage");
        public static readonly NSString MediaURL = new NSString("UIImagePickerControllerMediaURL");
        public static readonly NSString ImageUrl = new NSString("UIImagePickerControllerImageURL");

        public UIImagePickerControllerSourceType SourceType { get; set; }
        public string[] MediaTypes { get; set; } = new[] { "public.image" };
        public bool AllowsEditing { get; set; }
        public UIImagePickerControllerQualityType VideoQuality { get; set; } = UIImagePickerControllerQualityType.Medium;
        public string VideoExportPreset { get; set; }

        public event EventHandler<UIImagePickerMediaPickedEventArgs> FinishedPickingMedia;
        public event EventHandler Canceled;

        /// A user's pick: the media that info describes goes to the handlers.
        public void Pick(NSDictionary info) => FinishedPickingMedia?.Invoke(this, new UIImagePickerMediaPickedEventArgs(info));
        /// A user's cancel.
        public void Cancel() => Canceled?.Invoke(this, EventArgs.Empty);
    }

    public class UIActivity : NSObject { }

    public delegate void UIActivityViewControllerCompletion(NSString activityType, bool completed, NSObject[] returnedItems, NSError error);

    public class UIActivityViewController : UIViewController
    {
        public UIActivityViewController(NSObject[] activityItems, UIActivity[] applicationActivities)
        {
            ActivityItems = activityItems ?? new NSObject[0];
        }
        public NSObject[] ActivityItems { get; }
        public UIActivityViewControllerCompletion CompletionWithItemsHandler { get; set; }

        /// A user closes the share sheet: it is dismissed and the completion told whether the items were shared.
        public void Finish(NSString activityType, bool completed)
        {
            DismissViewController(true, null);
            CompletionWithItemsHandler?.Invoke(activityType, completed, null, null);
        }
    }

    public enum UIPrintInfoOutputType { General, Photo, Grayscale, PhotoGrayscale }

    public class UIPrintInfo : NSObject
    {
        public static UIPrintInfo PrintInfo => new UIPrintInfo();
        public string JobName { get; set; }
        public UIPrintInfoOutputType OutputType { get; set; }
    }

    public class UIPrintPageRenderer : NSObject
    {
        public virtual nint NumberOfPages => 0;
        public CGRect PrintableRect { get; set; } = new CGRect(18, 18, 576, 756);
        public virtual void DrawContentForPage(nint index, CGRect contentRect) { }
    }

    public delegate void UIPrintInteractionCompletionHandler(UIPrintInteractionController printInteractionController, bool completed, NSError error);

    /// No printer is reachable from this host: presenting lays every page out once (so the renderer
    /// runs) and completes without printing.
    public class UIPrintInteractionController : NSObject
    {
        static UIPrintInteractionController shared;
        public static UIPrintInteractionController SharedPrintController => shared ?? (shared = new UIPrintInteractionController());

        public UIPrintInfo PrintInfo { get; set; }
        public UIPrintPageRenderer PrintPageRenderer { get; set; }

        public bool Present(bool animated, UIPrintInteractionCompletionHandler completion)
        {
            var renderer = PrintPageRenderer;
            if (renderer != null)
            {
                UIGraphics.PushContext(new CGContext());
                try { for (long i = 0; i < (long)renderer.NumberOfPages; i++) renderer.DrawContentForPage((nint)i, renderer.PrintableRect); }
                finally { UIGraphics.PopContext(); }
            }
            completion?.Invoke(this, false, null);
            return true;
        }
    }
}
