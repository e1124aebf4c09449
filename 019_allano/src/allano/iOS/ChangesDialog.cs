using System.Runtime.CompilerServices;

namespace allano.iOS
{
    /// <summary>
    /// Called from AppDelegate.SetupChangesDialog; the body is empty, so the call has no effect.
    /// </summary>
    public static class ChangesDialog
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Setup()
        {
        }
    }
}
