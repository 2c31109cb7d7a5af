namespace Jalvanor.SRM3006.Infrastructure.Interface
{
    /// <summary>
    /// Tells the views whether they run inside the forms designer. The module controller sets
    /// <see cref="DesignTime"/> to false before any view is created; until then the views treat
    /// themselves as being designed and skip the language lookups.
    /// </summary>
    public static class IDEHelper
    {
        #region Fields

        private static bool _designTime = true;

        #endregion

        #region Properties

        /// <summary>
        /// True while the views are shown in the designer, false at run time.
        /// </summary>
        public static bool DesignTime
        {
            get { return _designTime; }
            set { _designTime = value; }
        }

        #endregion
    }
}
