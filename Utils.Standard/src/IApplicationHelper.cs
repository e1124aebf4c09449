/*
 * Defines the platform services that shared code calls into: app identity and version, install and
 * crash dates, orientation and safe area sizes, settings text, badges, e-mail, links, timers and
 * threads, keyboard events, and review and update prompts. Every member is a bare declaration
 * except OnUIThread, whose body posts the action through Xamarin.Forms to the main thread. Because
 * that body is a default interface member, it can only be called through an IApplicationHelper
 * reference, not through the implementing class's own type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Utils.Standard.Settings;

namespace Utils
{
    public interface IApplicationHelper
    {
        DateTime InstallDate { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Nullable, so unlike InstallDate and LastCrash it can hold no date at all, and callers
        /// can set it.
        /// </summary>
        DateTime? HappyDialog { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        Boolean CanRequestReview { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        DateTime LastCrash { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        Boolean AppUpdateAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get;} 

        Boolean InPortrait { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        float SafeSize { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        float SafeBottom { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string AppName { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string InAppPurchases { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string AppVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        Boolean IsNewVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Settable, unlike AppName and AppVersion.
        /// </summary>
        string AppIdentifier { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        string CurrentPage { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void NewTimer(int milliseconds, Action toRun);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AppSettings();

        /// <summary>
        /// Settings travel in both directions as one String, so any structure inside it is left to
        /// the implementation and its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        String GetSettings();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetSettings(String settings);

        /// <summary>
        /// The exclude filter is exchanged as a whole List&lt;string&gt; in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<string> GetCalendarExcludeFilter();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetCalendarExcludeFilter(List<string> toExclude);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Boolean AuthorizedForAppBadge();

        /// <summary>
        /// Of the two overloads, this one reports nothing back, while the next one passes a bool to
        /// completed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AuthorizeForAppBadge();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AuthorizeForAppBadge(Action<bool> completed);

        Boolean CanSendEmail { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// isHtml defaults to false and OnComplete to null, so a call may give only the recipient,
        /// subject and message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SendEmail(String to, String subject, String message, Boolean isHtml = false, Action OnComplete = null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        String GetHtmlHeader();

        /// <summary>
        /// extraHeader is a String-to-String dictionary passed in alongside the request for the log
        /// as HTML.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        String GetLogAsHtml(Dictionary<String, String> extraHeader);

        DateTime AppStartTime { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// This overload also takes an int sleep; the next one takes only the action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunThread(int sleep, Action action);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RunThread(Action action);

        /// <summary>
        /// StartDeadlockCheck has a matching StopDeadlockCheck declared next.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StartDeadlockCheck();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void StopDeadlockCheck();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void GotoURL(String url);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RateApp();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SendQuestionEmail(String subjectPrefix = "");
    
        string LocalPath { [MethodImpl(MethodImplOptions.NoInlining)] get;}
        
        /// <summary>
        /// IInternalLog declares a FileExists with the same signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool FileExists(String fileName);

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool GetDeviceIn24HourMode();
       
        /// <summary>
        /// Pairs with ResignFromKeyboardDidShowNotifications, which takes the same
        /// Action&lt;float&gt; type, so a caller keeps the delegate it registered in order to pass
        /// it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RegisterForKeyboardDidShowNotifications(Action<float> action);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ResignFromKeyboardDidShowNotifications(Action<float> action);

        /// <summary>
        /// Answers with a Task&lt;Boolean&gt; that the caller awaits; CanRequestReview is a
        /// separate settable flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<Boolean> RequestReviewAsync();

        /// <summary>
        /// Its Boolean result arrives through a Task, while AppUpdateAvailable is a get-only
        /// property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<Boolean> CheckAppUpdateAvailableAsync();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AppUpdate();

        Boolean TestDeployment { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Boolean HasLinks(String text);

        String SupportURL { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        String LatestChangesURL { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        String VersionString { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        String EnglishLocaleDescription();

        /// <summary>
        /// Takes a major and a minor version number as two ints and answers with a Boolean.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Boolean CheckSystemVersion(int major, int minor);
        /// <summary>
        /// True while no network is reachable.
        /// </summary>
        Boolean Offline { get; }

        /// <summary>
        /// Runs the action on the main thread, after what is queued there.
        /// </summary>
        void OnUIThread(Action action) => Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
    }
}
