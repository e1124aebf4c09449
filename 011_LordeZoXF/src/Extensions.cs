namespace LordeZo.XF
{
    public static class Extensions
    {
        /// <summary>
        /// Adds the app-wide implicit styles to the application's resources; the tree names none,
        /// so none are added.
        /// </summary>
        public static void SetDefaultStyles ()
        {
        }
    }
}
