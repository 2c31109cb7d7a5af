using Microsoft.Practices.CompositeUI.SmartParts;

namespace Jalvanor.SRM3006.Windows.Forms.Docking
{
    /// <summary>
    /// Keeps a smart part together with the info it was shown with and the language IDs of its
    /// title and description, so the info can be applied again later.
    /// </summary>
    public class SmartPartContainer
    {
        #region Fields

        private readonly object _smartPart;
        private readonly ISmartPartInfo _info;
        private readonly string _titleId;
        private readonly string _descriptionId;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartPartContainer"/> class.
        /// </summary>
        /// <param name="smartPart">The smart part.</param>
        /// <param name="info">The info the smart part was shown with.</param>
        /// <param name="titleId">The language ID of the title.</param>
        /// <param name="descriptionId">The language ID of the description.</param>
        public SmartPartContainer(object smartPart, ISmartPartInfo info, string titleId, string descriptionId)
        {
            _smartPart = smartPart;
            _info = info;
            _titleId = titleId;
            _descriptionId = descriptionId;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The smart part.
        /// </summary>
        public object SmartPart
        {
            get { return _smartPart; }
        }

        /// <summary>
        /// The info the smart part was shown with.
        /// </summary>
        public ISmartPartInfo Info
        {
            get { return _info; }
        }

        /// <summary>
        /// The language ID of the title.
        /// </summary>
        public string TitleId
        {
            get { return _titleId; }
        }

        /// <summary>
        /// The language ID of the description.
        /// </summary>
        public string DescriptionId
        {
            get { return _descriptionId; }
        }

        #endregion
    }
}
