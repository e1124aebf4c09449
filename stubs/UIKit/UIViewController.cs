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
    public enum UIModalTransitionStyle { CoverVertical, FlipHorizontal, CrossDissolve, PartialCurl }
    [Flags]
    public enum UIInterfaceOrientationMask : ulong { Portrait = 2, LandscapeLeft = 16, LandscapeRight = 8, PortraitUpsideDown = 4, Landscape = 24, All = 30, AllButUpsideDown = 26 }
    [Flags]
    public enum UIRectEdge : ulong { None = 0, Top = 1, Left = 2, Bottom = 4, Right = 8, All = 15 }

    public class UIViewController : UIResponder
    {
        UIView view;
        UINavigationItem navigationItem;
        readonly List<UIViewController> children = new List<UIViewController>();

        public UIViewController() { }
        public UIViewController(string nibName, NSBundle bundle) { }

        public virtual UIView View
        {
            get
            {
                if (view == null)
                {
                    LoadView();
                    if (view == null) view = new UIView(UIScreen.MainScreen.Bounds);
                    view.ViewController = this;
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
        public bool IsViewLoaded => view != null;
        public virtual UIView ViewIfLoaded => view;

        public virtual string Title { get; set; }
        public virtual UINavigationItem NavigationItem => navigationItem ?? (navigationItem = new UINavigationItem { Title = Title });
        public virtual UINavigationController NavigationController => ParentViewController as UINavigationController ?? ParentViewController?.NavigationController;
        public virtual UIViewController ParentViewController { get; private set; }
        public UIViewController[] ChildViewControllers => children.ToArray();
        public virtual UIViewController PresentedViewController { get; private set; }
        public virtual UIViewController PresentingViewController { get; private set; }
        public virtual UIModalPresentationStyle ModalPresentationStyle { get; set; } = UIModalPresentationStyle.FullScreen;
        public virtual UIModalTransitionStyle ModalTransitionStyle { get; set; }
        public virtual bool ModalInPresentation { get; set; }
        public virtual CGSize PreferredContentSize { get; set; }
        public virtual bool HidesBottomBarWhenPushed { get; set; }
        public virtual bool DefinesPresentationContext { get; set; }
        public virtual bool ProvidesPresentationContextTransitionStyle { get; set; }
        public virtual UIRectEdge EdgesForExtendedLayout { get; set; } = UIRectEdge.All;
        public virtual bool AutomaticallyAdjustsScrollViewInsets { get; set; } = true;
        public virtual UIUserInterfaceStyle OverrideUserInterfaceStyle { get; set; }
        public virtual UITabBarItem TabBarItem { get; set; }
        public UIInterfaceOrientation InterfaceOrientation => UIDevice.CurrentDevice.Orientation == UIDeviceOrientation.LandscapeLeft ? UIInterfaceOrientation.LandscapeRight
            : UIDevice.CurrentDevice.Orientation == UIDeviceOrientation.LandscapeRight ? UIInterfaceOrientation.LandscapeLeft : UIInterfaceOrientation.Portrait;
        public override UIResponder NextResponder => view?.Superview ?? (UIResponder)ParentViewController ?? PresentingViewController;

        UIPopoverPresentationController popover;
        public UIPopoverPresentationController PopoverPresentationController =>
            ModalPresentationStyle == UIModalPresentationStyle.Popover || UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad && this is UIAlertController a && a.PreferredStyle == UIAlertControllerStyle.ActionSheet
                ? popover ?? (popover = new UIPopoverPresentationController { PresentedViewController = this }) : null;

        public virtual void LoadView() { }
        public virtual void ViewDidLoad() { }
        public virtual void ViewWillAppear(bool animated) { }
        public virtual void ViewDidAppear(bool animated) { }
        public virtual void ViewWillDisappear(bool animated) { }
        public virtual void ViewDidDisappear(bool animated) { }
        public virtual void ViewWillLayoutSubviews() { }
        public virtual void ViewDidLayoutSubviews() { }
        public virtual void DidReceiveMemoryWarning() { }
        public virtual void WillRotate(UIInterfaceOrientation toInterfaceOrientation, double duration) { }
        public virtual void DidRotate(UIInterfaceOrientation fromInterfaceOrientation) { }
        public virtual void ViewWillTransitionToSize(CGSize toSize, NSObject coordinator) { }
        public virtual bool ShouldAutorotate() => true;
        public virtual UIInterfaceOrientationMask GetSupportedInterfaceOrientations() => UIInterfaceOrientationMask.AllButUpsideDown;
        public virtual UIStatusBarStyle PreferredStatusBarStyle() => UIStatusBarStyle.Default;
        public virtual bool PrefersStatusBarHidden() => false;
        public virtual void SetNeedsStatusBarAppearanceUpdate() { }
        public virtual void WillMoveToParentViewController(UIViewController parent) { }
        public virtual void DidMoveToParentViewController(UIViewController parent) { }

        public virtual void AddChildViewController(UIViewController childController)
        {
            childController.RemoveFromParentViewController();
            children.Add(childController);
            childController.ParentViewController = this;
        }
        public virtual void RemoveFromParentViewController()
        {
            ParentViewController?.children.Remove(this);
            ParentViewController = null;
        }

        /// Records the presentation at once: this controller's PresentedViewController is set, the
        /// presented one appears, and the completion runs.
        public virtual void PresentViewController(UIViewController viewControllerToPresent, bool animated, Action completionHandler)
        {
            if (viewControllerToPresent == null) throw new ArgumentNullException(nameof(viewControllerToPresent));
            if (PresentedViewController != null || viewControllerToPresent.PresentingViewController != null)
                return; // UIKit ignores (and logs) a presentation over one already shown.
            PresentedViewController = viewControllerToPresent;
            viewControllerToPresent.PresentingViewController = this;
            viewControllerToPresent.ViewWillAppear(animated);
            viewControllerToPresent.View.Frame = UIScreen.MainScreen.Bounds;
            viewControllerToPresent.ViewDidAppear(animated);
            completionHandler?.Invoke();
        }
        public void PresentModalViewController(UIViewController modalViewController, bool animated) => PresentViewController(modalViewController, animated, null);

        /// Dismisses what this controller presented, or, when it presents nothing, itself from its presenter.
        public virtual void DismissViewController(bool animated, Action completionHandler)
        {
            var presenter = PresentedViewController != null ? this : PresentingViewController;
            var presented = presenter?.PresentedViewController;
            if (presented != null)
            {
                presented.PresentedViewController?.DismissViewController(animated, null);
                presented.ViewWillDisappear(animated);
                presenter.PresentedViewController = null;
                presented.PresentingViewController = null;
                presented.ViewDidDisappear(animated);
            }
            completionHandler?.Invoke();
        }
        public void DismissModalViewController(bool animated) => DismissViewController(animated, null);
    }

    public class UITabBarItem : UIBarItem { }

    public class UINavigationItem : NSObject
    {
        public string Title { get; set; }
        public UIView TitleView { get; set; }
        public string Prompt { get; set; }
        public bool HidesBackButton { get; set; }
        public UIBarButtonItem BackBarButtonItem { get; set; }
        public UIBarButtonItem LeftBarButtonItem { get => LeftBarButtonItems?.FirstOrDefault(); set => LeftBarButtonItems = value == null ? new UIBarButtonItem[0] : new[] { value }; }
        public UIBarButtonItem RightBarButtonItem { get => RightBarButtonItems?.FirstOrDefault(); set => RightBarButtonItems = value == null ? new UIBarButtonItem[0] : new[] { value }; }
        public UIBarButtonItem[] LeftBarButtonItems { get; set; } = new UIBarButtonItem[0];
        public UIBarButtonItem[] RightBarButtonItems { get; set; } = new UIBarButtonItem[0];
        public void SetLeftBarButtonItems(UIBarButtonItem[] items, bool animated) => LeftBarButtonItems = items ?? new UIBarButtonItem[0];
        public void SetRightBarButtonItems(UIBarButtonItem[] items, bool animated) => RightBarButtonItems = items ?? new UIBarButtonItem[0];
        public void SetLeftBarButtonItem(UIBarButtonItem item, bool animated) => LeftBarButtonItem = item;
        public void SetRightBarButtonItem(UIBarButtonItem item, bool animated) => RightBarButtonItem = item;
        public void SetHidesBackButton(bool hides, bool animated) => HidesBackButton = hides;
    }

    public class UINavigationBar : UIView
    {
        public UINavigationBar() { Frame = new CGRect(0, 0, UIScreen.MainScreen.Bounds.Width, 44); }
        public UIColor BarTintColor { get; set; }
        public bool Translucent { get; set; } = true;
        public UIBarStyle BarStyle { get; set; }
        public bool PrefersLargeTitles { get; set; }
        public UIStringAttributes TitleTextAttributes { get; set; }
        public override CGSize SizeThatFits(CGSize size) => new CGSize(size.Width, 44);
    }

    public class UINavigationController : UIViewController
    {
        readonly List<UIViewController> stack = new List<UIViewController>();

        public UINavigationController() { }
        public UINavigationController(UIViewController rootViewController) { PushViewController(rootViewController, false); }

        public UINavigationBar NavigationBar { get; } = new UINavigationBar();
        public UIToolbar Toolbar { get; } = new UIToolbar();
        public bool NavigationBarHidden { get; set; }
        public bool ToolbarHidden { get; set; } = true;
        public UIViewController[] ViewControllers
        {
            get => stack.ToArray();
            set { foreach (var c in stack.ToArray()) c.RemoveFromParentViewController(); stack.Clear(); foreach (var c in value ?? new UIViewController[0]) PushViewController(c, false); }
        }
        public UIViewController TopViewController => stack.LastOrDefault();
        public UIViewController VisibleViewController => PresentedViewController ?? TopViewController;

        public void SetNavigationBarHidden(bool hidden, bool animated) => NavigationBarHidden = hidden;
        public void SetToolbarHidden(bool hidden, bool animated) => ToolbarHidden = hidden;
        public void SetViewControllers(UIViewController[] controllers, bool animated) => ViewControllers = controllers;

        public virtual void PushViewController(UIViewController viewController, bool animated)
        {
            var old = TopViewController;
            old?.ViewWillDisappear(animated);
            AddChildViewController(viewController);
            stack.Add(viewController);
            viewController.ViewWillAppear(animated);
            View.AddSubview(viewController.View);
            viewController.View.Frame = View.Bounds;
            old?.View.RemoveFromSuperview();
            old?.ViewDidDisappear(animated);
            viewController.ViewDidAppear(animated);
        }
        public virtual UIViewController PopViewController(bool animated)
        {
            if (stack.Count < 2) return null;
            var top = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            top.ViewWillDisappear(animated);
            top.View.RemoveFromSuperview();
            top.RemoveFromParentViewController();
            View.AddSubview(TopViewController.View);
            top.ViewDidDisappear(animated);
            TopViewController.ViewDidAppear(animated);
            return top;
        }
        public virtual UIViewController[] PopToRootViewController(bool animated)
        {
            var popped = new List<UIViewController>();
            while (stack.Count > 1) popped.Insert(0, PopViewController(animated));
            return popped.ToArray();
        }
        public virtual UIViewController[] PopToViewController(UIViewController viewController, bool animated)
        {
            var popped = new List<UIViewController>();
            while (stack.Count > 1 && TopViewController != viewController) popped.Insert(0, PopViewController(animated));
            return popped.ToArray();
        }
    }

    [Flags]
    public enum UIPopoverArrowDirection : ulong { Up = 1, Down = 2, Left = 4, Right = 8, Any = 15, Unknown = ulong.MaxValue }

    public class UIPopoverPresentationController : NSObject
    {
        public UIViewController PresentedViewController { get; internal set; }
        public UIView SourceView { get; set; }
        public CGRect SourceRect { get; set; }
        public UIBarButtonItem BarButtonItem { get; set; }
        public UIPopoverArrowDirection PermittedArrowDirections { get; set; } = UIPopoverArrowDirection.Any;
        public UIColor BackgroundColor { get; set; }
        public NSObject Delegate { get; set; }
    }

    public enum UIAlertControllerStyle { ActionSheet, Alert }
    public enum UIAlertActionStyle { Default, Cancel, Destructive }

    public class UIAlertAction : NSObject
    {
        readonly Action<UIAlertAction> handler;
        UIAlertAction(string title, UIAlertActionStyle style, Action<UIAlertAction> handler) { Title = title; Style = style; this.handler = handler; }

        public static UIAlertAction Create(string title, UIAlertActionStyle style, Action<UIAlertAction> handler) => new UIAlertAction(title, style, handler);

        public string Title { get; }
        public UIAlertActionStyle Style { get; }
        public bool Enabled { get; set; } = true;
        public Action<UIAlertAction> Handler => handler;
    }

    public class UIAlertController : UIViewController
    {
        readonly List<UIAlertAction> actions = new List<UIAlertAction>();
        readonly List<UITextField> textFields = new List<UITextField>();

        public static UIAlertController Create(string title, string message, UIAlertControllerStyle preferredStyle) =>
            new UIAlertController { Title = title, Message = message, PreferredStyle = preferredStyle };

        public string Message { get; set; }
        public UIAlertControllerStyle PreferredStyle { get; private set; }
        public UIAlertAction[] Actions => actions.ToArray();
        public UIAlertAction PreferredAction { get; set; }
        public UITextField[] TextFields => textFields.ToArray();

        public void AddAction(UIAlertAction action) => actions.Add(action);
        public void AddTextField(Action<UITextField> configurationHandler)
        {
            var field = new UITextField();
            textFields.Add(field);
            configurationHandler?.Invoke(field);
        }

        /// Taps the action as a user would: the alert is dismissed, then the action's handler runs.
        public void Tap(UIAlertAction action)
        {
            if (!action.Enabled) return;
            DismissViewController(true, null);
            action.Handler?.Invoke(action);
        }
        public void Tap(string title) => Tap(actions.First(a => a.Title == title));
    }

    public enum UIImagePickerControllerSourceType { PhotoLibrary, Camera, SavedPhotosAlbum }
    public enum UIImagePickerControllerQualityType { High, Medium, Low, At640x480, At1280x720, At960x540 }
    public enum UIImagePickerControllerCameraDevice { Rear, Front }

    public class UIImagePickerMediaPickedEventArgs : EventArgs
    {
        public UIImagePickerMediaPickedEventArgs(NSDictionary info) { Info = info; }
        public NSDictionary Info { get; }
        public string MediaType => Info?[UIImagePickerController.MediaType]?.ToString();
        public UIImage OriginalImage => Info?[UIImagePickerController.OriginalImage] as UIImage;
        public UIImage EditedImage => Info?[UIImagePickerController.EditedImage] as UIImage;
        public NSUrl MediaUrl => Info?[UIImagePickerController.MediaURL] as NSUrl;
        public NSUrl ImageUrl => Info?[UIImagePickerController.ImageUrl] as NSUrl;
        public NSUrl ReferenceUrl => Info?[UIImagePickerController.ReferenceUrl] as NSUrl;
    }

    public class UIImagePickerController : UINavigationController
    {
        public static readonly NSString MediaType = new NSString("UIImagePickerControllerMediaType");
        public static readonly NSString OriginalImage = new NSString("UIImagePickerControllerOriginalImage");
        public static readonly NSString EditedImage = new NSString("UIImagePickerControllerEditedImage");
        public static readonly NSString CropRect = new NSString("UIImagePickerControllerCropRect");
        public static readonly NSString MediaURL = new NSString("UIImagePickerControllerMediaURL");
        public static readonly NSString ReferenceUrl = new NSString("UIImagePickerControllerReferenceURL");
        public static readonly NSString ImageUrl = new NSString("UIImagePickerControllerImageURL");
        public static readonly NSString MediaMetadata = new NSString("UIImagePickerControllerMediaMetadata");

        /// No camera on this host; the photo library (empty) is there.
        public static bool IsSourceTypeAvailable(UIImagePickerControllerSourceType sourceType) => sourceType != UIImagePickerControllerSourceType.Camera;
        public static string[] AvailableMediaTypes(UIImagePickerControllerSourceType sourceType) => IsSourceTypeAvailable(sourceType) ? new[] { "public.image", "public.movie" } : null;

        public UIImagePickerControllerSourceType SourceType { get; set; }
        public string[] MediaTypes { get; set; } = new[] { "public.image" };
        public bool AllowsEditing { get; set; }
        public UIImagePickerControllerQualityType VideoQuality { get; set; } = UIImagePickerControllerQualityType.Medium;
        public string VideoExportPreset { get; set; }
        public double VideoMaximumDuration { get; set; } = 600;
        public UIImagePickerControllerCameraDevice CameraDevice { get; set; }
        public bool ShowsCameraControls { get; set; } = true;
        public NSObject Delegate { get; set; }

        public event EventHandler<UIImagePickerMediaPickedEventArgs> FinishedPickingMedia;
        public event EventHandler Canceled;

        /// A user's pick: the media described by info is handed to the handlers.
        public void Pick(NSDictionary info) => FinishedPickingMedia?.Invoke(this, new UIImagePickerMediaPickedEventArgs(info));
        /// A user's cancel.
        public void Cancel() => Canceled?.Invoke(this, EventArgs.Empty);
    }

    public abstract class UIActivityItemSource : NSObject
    {
        public abstract NSObject GetPlaceholderData(UIActivityViewController activityViewController);
        public abstract NSObject GetItemForActivity(UIActivityViewController activityViewController, NSString activityType);
        public virtual string GetSubjectForActivity(UIActivityViewController activityViewController, NSString activityType) => null;
    }

    public class UIActivity : NSObject { }

    public delegate void UIActivityViewControllerCompletion(NSString activityType, bool completed, NSObject[] returnedItems, NSError error);

    public class UIActivityViewController : UIViewController
    {
        public UIActivityViewController(NSObject[] activityItems, UIActivity[] applicationActivities)
        {
            ActivityItems = activityItems ?? new NSObject[0];
            ApplicationActivities = applicationActivities;
            ModalPresentationStyle = UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad ? UIModalPresentationStyle.Popover : UIModalPresentationStyle.FullScreen;
        }
        public NSObject[] ActivityItems { get; }
        public UIActivity[] ApplicationActivities { get; }
        public NSString[] ExcludedActivityTypes { get; set; }
        public UIActivityViewControllerCompletion CompletionWithItemsHandler { get; set; }

        /// Ends the share sheet the way a user closing it would: nothing was shared.
        public void Finish(NSString activityType, bool completed)
        {
            DismissViewController(true, null);
            CompletionWithItemsHandler?.Invoke(activityType, completed, null, null);
        }
    }

    public class UIPrintInfo : NSObject
    {
        public static UIPrintInfo PrintInfo => new UIPrintInfo();
        public string JobName { get; set; }
        public UIPrintInfoOutputType OutputType { get; set; }
        public UIPrintInfoOrientation Orientation { get; set; }
        public UIPrintInfoDuplex Duplex { get; set; }
    }
    public enum UIPrintInfoOutputType { General, Photo, Grayscale, PhotoGrayscale }
    public enum UIPrintInfoOrientation { Portrait, Landscape }
    public enum UIPrintInfoDuplex { None, LongEdge, ShortEdge }

    public class UIPrintFormatter : NSObject { }

    public class UIPrintPageRenderer : NSObject
    {
        public virtual nint NumberOfPages => 0;
        public CGRect PaperRect { get; set; } = new CGRect(0, 0, 612, 792);
        public CGRect PrintableRect { get; set; } = new CGRect(18, 18, 576, 756);
        public nfloat HeaderHeight { get; set; }
        public nfloat FooterHeight { get; set; }
        public virtual void DrawPage(nint index, CGRect printableRect)
        {
            DrawHeaderForPage(index, printableRect);
            DrawContentForPage(index, printableRect);
            DrawFooterForPage(index, printableRect);
        }
        public virtual void DrawContentForPage(nint index, CGRect contentRect) { }
        public virtual void DrawHeaderForPage(nint index, CGRect headerRect) { }
        public virtual void DrawFooterForPage(nint index, CGRect footerRect) { }
        public virtual void PrepareForDrawingPages(NSRange range) { }
    }

    public delegate void UIPrintInteractionCompletionHandler(UIPrintInteractionController printInteractionController, bool completed, NSError error);

    /// No printer is reachable from this host: presenting the print panel lays the pages out once
    /// (so the renderer runs) and completes without printing.
    public class UIPrintInteractionController : NSObject
    {
        static UIPrintInteractionController shared;
        public static UIPrintInteractionController SharedPrintController => shared ?? (shared = new UIPrintInteractionController());
        public static bool PrintingAvailable => false;
        public static bool IsPrintingAvailable => false;
        public static bool CanPrint(NSUrl url) => false;

        public UIPrintInfo PrintInfo { get; set; }
        public UIPrintPageRenderer PrintPageRenderer { get; set; }
        public UIPrintFormatter PrintFormatter { get; set; }
        public NSObject PrintingItem { get; set; }
        public NSObject[] PrintingItems { get; set; }
        public bool ShowsPageRange { get; set; }
        public bool ShowsNumberOfCopies { get; set; } = true;
        public bool ShowsPaperSelectionForLoadedPapers { get; set; }

        bool Run(UIPrintInteractionCompletionHandler completion)
        {
            var renderer = PrintPageRenderer;
            if (renderer != null)
            {
                UIGraphics.PushContext(new CGContext());
                try { for (long i = 0; i < (long)renderer.NumberOfPages; i++) renderer.DrawPage((nint)i, renderer.PrintableRect); }
                finally { UIGraphics.PopContext(); }
            }
            completion?.Invoke(this, false, null);
            return true;
        }
        public bool Present(bool animated, UIPrintInteractionCompletionHandler completion) => Run(completion);
        public bool PresentFromRectInView(CGRect rect, UIView view, bool animated, UIPrintInteractionCompletionHandler completion) => Run(completion);
        public bool PresentFromBarButtonItem(UIBarButtonItem item, bool animated, UIPrintInteractionCompletionHandler completion) => Run(completion);
        public void Dismiss(bool animated) { }
    }
}
