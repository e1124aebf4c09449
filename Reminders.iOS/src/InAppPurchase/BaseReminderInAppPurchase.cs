/*
 * Describes the reminder in-app purchase and gates it on OS reminder access. RequestPermission
 * runs the shared purchase permission flow with this product's translation keys. Its callback asks
 * the OS for reminder access through a ReminderRequestManager. Only when access is granted does
 * HasPermission become true and the caller's completed action run. The constructor registers the
 * instance with TinyIoC and seeds HasPermission from the stored permission check.
 */
using Autofac;
using Calendar.InAppPurchases;
using Foundation;
using Reminders.XF;
using StoreKit;
using System;
using System.Runtime.CompilerServices;
using TinyIoC;
using UIKit;
using Utils;
using Utils.Standard;
using Xamarin.Forms;

namespace Reminders.iOS.InAppPurchase
{
  public class BaseReminderInAppPurchase : BaseCalendarPurchase
  {
    string _localizedPrice;
    bool _purchase;

    [MethodImpl ( MethodImplOptions.NoInlining )]
    public override void RequestPermission ( Action completed )
    {
      // Both strings are translation keys: the title key that Title reads and the product id key
      // that Id reads.
      InAppPurchaseUtils.RequestPermission ( "ReminderInAppPurchase", "ReminderInAppPurchaseProductId",
        () => RequestPermissionFromOS ( completed ), AppLib.Translation, AppLib.Container.Resolve<IPageHelperFactory> ( ) );
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RequestPermissionFromOS ( Action completed )
    {
      ReminderRequestManager man = new ReminderRequestManager ( );
      man.RequestAuthorization ( () => RequestAuthorizationCompleted ( completed ) );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )]
    void RequestAuthorizationCompleted ( Action completed )
    {
      System.Diagnostics.Debug.WriteLine ( "RequestPermissionFromOS completed" );
      // Runs only on a granted response. On refusal neither this line nor completed runs, and
      // HasPermission keeps its earlier value.
      HasPermission = true;
      completed ();
    }

    [MethodImpl ( MethodImplOptions.NoInlining )]
    public BaseReminderInAppPurchase ( )
    {
      // Makes this instance the one TinyIoC's current container resolves for this type.
      TinyIoCContainer.Current.Register<BaseReminderInAppPurchase> ( this );

      // Seeds the flag from the stored check, so an earlier grant counts without asking the OS
      // again.
      HasPermission = TinyIoCContainer.Current.Resolve<InAppPurchaseChecks> ().GetReminderPermission ();
    }

    /// <summary>
    /// The product id, read from the translation key the permission request uses.
    /// </summary>
    public override string Id
    {
      get { return AppLib.Translation.GetString ( "ReminderInAppPurchaseProductId" ); }
    }

    public override string Title
    {
      [MethodImpl ( MethodImplOptions.NoInlining )]
      get { return AppLib.Translation.GetString ( "ReminderInAppPurchase" ); }
    }
    public override string Description 
    {
      [MethodImpl ( MethodImplOptions.NoInlining )]
      get { return AppLib.Translation.GetString ( "ReminderInAppPurchaseDescription" ); }
    }
    public override string Image 
    {
      [MethodImpl ( MethodImplOptions.NoInlining )]
      get { return "Reminders.png"; }
    }

    /// <summary>
    /// The store's price text, kept as given.
    /// </summary>
    public override string LocalizedPrice {
      get { return _localizedPrice; }
      [MethodImpl ( MethodImplOptions.NoInlining )]
      set { _localizedPrice = value; }
    }
    /// <summary>
    /// Stays false until the store logic sets it.
    /// </summary>
    public override bool Purchased {
      get { return _purchase; }
      [MethodImpl ( MethodImplOptions.NoInlining )]
      set { _purchase = value; }
    }

    /// <summary>
    /// Always true, so the purchase flow always goes through RequestPermission.
    /// </summary>
    public override bool RequiresPermission { [MethodImpl ( MethodImplOptions.NoInlining )] get { return true; } }
    public bool HasPermission { [MethodImpl ( MethodImplOptions.NoInlining )] get; private set; }
  }
}
