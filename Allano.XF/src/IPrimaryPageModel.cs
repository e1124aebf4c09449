/*
 * Declares the contract for the model behind a primary calendar page: display state (color mode,
 * safe area, background color, toolbar items and size, raw bounds), a settable delegate taking an
 * ICalendarView, navigation, and task-returning actions that open pages or check for updates.
 * Implementations hold the state, and the page reads it through this interface.
 */
using LordeZo;
using Calendar.Standard.XF.Views;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Utils.Standard.Enums;
using Xamarin.Forms;

namespace Allano.XF
{
    public interface IPrimaryPageModel
    {
        /// <summary>
        /// Settable, unlike the other display values, so callers can switch between LightDarkMode
        /// values directly.
        /// </summary>
        LightDarkMode ColorMode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        Thickness SafeArea { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        RGBA BackgroundColor { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        List<ToolbarItem> ToolbarItems { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>
        /// A delegate property rather than a method, so the handler that receives an ICalendarView
        /// can be assigned from outside the model.
        /// </summary>
        Action<ICalendarView> SetBody { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        bool LargeToolbar { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        INavigation Navigation { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        string TryBeforeYouBuyTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        string TryBeforeYouBuySubtitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>
        /// Readable and writable, while SafeArea is get-only.
        /// </summary>
        Rectangle BoundsRaw { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateSize();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void GotoDefaultView();

        /// <summary>
        /// Shows the default view when none is shown yet; the page calls it each time it appears.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CheckInitialView();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CheckDarkMode();

        /// <summary>
        /// Callers that pass no argument get inAppPurchases as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task InfoPageAsync(bool inAppPurchases = false);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task TryBeforeYouBuy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task AddEventPageAsync();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task AddTaskPageAsync();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task CheckAppUpdateAvailableAsync();
    }
}
