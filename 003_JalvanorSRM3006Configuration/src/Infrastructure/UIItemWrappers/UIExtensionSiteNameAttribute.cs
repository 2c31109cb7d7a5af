using System;

namespace Jalvanor.SRM3006.Infrastructure.CompositeUI.UIItemWrappers
{
    /// <summary>
    /// Names, on a class of site names, which UI extension site stands for a kind of site.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class UIExtensionSiteNameAttribute : Attribute
    {
        #region Fields

        private readonly UIExtenionSiteMapping _mapping;
        private readonly string _siteName;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UIExtensionSiteNameAttribute"/> class.
        /// </summary>
        /// <param name="mapping">The kind of site.</param>
        /// <param name="siteName">The name of the UI extension site.</param>
        public UIExtensionSiteNameAttribute(UIExtenionSiteMapping mapping, string siteName)
        {
            _mapping = mapping;
            _siteName = siteName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The kind of site.
        /// </summary>
        public UIExtenionSiteMapping Mapping
        {
            get { return _mapping; }
        }

        /// <summary>
        /// The name of the UI extension site.
        /// </summary>
        public string SiteName
        {
            get { return _siteName; }
        }

        #endregion
    }
}
