/*
 * Describes one purchasable product. Catalogue text (id, minimum version, title, description,
 * feature list, image and usage link) is read-only, while the price, currency, purchase state and
 * reward start time have setters, so they can be filled in after the object exists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Utils.FeatureSwitches;

namespace Utils
{
    public interface IInAppPurchase
    {
            string Id { [MethodImpl(MethodImplOptions.NoInlining)] get; }

            string MinimumVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; }

            string Title { [MethodImpl(MethodImplOptions.NoInlining)] get; }

            string Description { [MethodImpl(MethodImplOptions.NoInlining)] get; }

            IEnumerable<String> FeatureList { [MethodImpl(MethodImplOptions.NoInlining)] get; }

            string LocalizedPrice { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

            string CurrencyCode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

             /// <summary>
             /// Kept as a long beside the LocalizedPrice string, so code can compare or sort prices
             /// numerically without parsing text.
             /// </summary>
             long MicrosPrice { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
            string UsageURL { [MethodImpl(MethodImplOptions.NoInlining)] get; }

             string Image { [MethodImpl(MethodImplOptions.NoInlining)] get; }

            bool Purchased { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

            bool Enabled { [MethodImpl(MethodImplOptions.NoInlining)] get; }

            /// <summary>
            /// Nullable, so it can hold no time at all; StartReward is the method declared for this
            /// reward.
            /// </summary>
            DateTime? RewardStartTime { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

            /// <summary>
            /// RequiresPermission and HasPermission are both read-only; RequestPermission reports
            /// back only through a parameterless completed callback, so callers re-read
            /// HasPermission to learn the outcome.
            /// </summary>
            bool RequiresPermission { [MethodImpl(MethodImplOptions.NoInlining)] get; }

            bool HasPermission { [MethodImpl(MethodImplOptions.NoInlining)] get; }

            bool RewardedAd { [MethodImpl(MethodImplOptions.NoInlining)] get; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            void StartReward();

            [MethodImpl(MethodImplOptions.NoInlining)]
            void RequestPermission(Action completed);

            [MethodImpl(MethodImplOptions.NoInlining)]
            void SetDefaults();
    }
}
