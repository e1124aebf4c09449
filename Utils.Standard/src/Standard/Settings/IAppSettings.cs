/*
 * Declares the loading and saving of app settings alongside settable LoadAction and SaveAction
 * delegates, plus a log level. The log level's type comes from LordeZo.Logging, not from this
 * library's own enum.
 */
using System;
using System.Runtime.CompilerServices;
using LordeZo.Logging;

namespace Utils.Standard.Settings
{
    public interface IAppSettings
    {
        /// <summary>
        /// LoadAction and SaveAction can each be replaced at any time through their setters.
        /// </summary>
        Action LoadAction { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        Action SaveAction { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Load();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Save();

        /// <summary>
        /// This is LordeZo.Logging.LogLevel, a different type from Utils.LogLevel.
        /// </summary>
        LordeZo.Logging.LogLevel LogLevel { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }
    }
}
