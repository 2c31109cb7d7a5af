using System.ComponentModel;

namespace Jalvanor.SRM3006.ObjectModel.Services.GeoService
{
    /// <summary>
    /// A named, described measurement site; the site is fixed at construction while name and
    /// description can be changed later.
    /// </summary>
    public class LocationGP : ILocationGP
    {
        // ------------------------------
        #region Constructors

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="aSite">The measurement site as geographical data type.</param>
        /// <param name="aName">The user definable name.</param>
        /// <param name="aDescription">The user definable description.</param> 
        public LocationGP( GeoPoint aSite,
                           string aName, string aDescription)
        {
            this.site = aSite;
            this.name = aName;
            this.description = aDescription;
        }

        #endregion

        // ------------------------------
        #region Private properties

        /// <summary>
        ///  User definable name
        /// </summary>
        /// <value>The name.</value>
        private string name;
        /// <summary>
        /// User definable description
        /// </summary>
        /// <value>The description.</value>
        private string description;
        /// <summary>
        /// The site of the location
        /// </summary>
        /// <value>The location.</value>
        private GeoPoint site;

        #endregion

        // ------------------------------
        #region Public properties

        public GeoPoint Site
        {
            // Read-only, so the location keeps the site it was created with.
            get { return site; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        #endregion
    }
}
