using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace SRMInterchange
{
    /// <summary>
    /// Clipboard and drag'n drop data for library items: the library the items come from and the
    /// items themselves. Serializable like the object model, because a clipboard that stores
    /// custom formats by serializing them (Mono) hands back a copy.
    /// </summary>
    [Serializable]
    public class DDLibraryBaseInterchangeFormat
    {
        #region fields
        /// <summary>
        /// Name of the clipboard and drag'n drop data format.
        /// </summary>
        public static readonly string DataFormatString = typeof(DDLibraryBaseInterchangeFormat).FullName;

        private readonly ILibraryBase _fromLibraryBase;
        private readonly List<IItemBase> _items;
        #endregion

        #region construction
        /// <summary>
        /// Initializes a new instance of the <see cref="DDLibraryBaseInterchangeFormat"/> class.
        /// </summary>
        /// <param name="fromLibraryBase">source library of the items</param>
        /// <param name="items">copied, cut or dragged items</param>
        public DDLibraryBaseInterchangeFormat(ILibraryBase fromLibraryBase, List<IItemBase> items)
        {
            _fromLibraryBase = fromLibraryBase;
            _items = items;
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets the source library of the items.
        /// </summary>
        public ILibraryBase FromLibraryBase
        {
            get { return _fromLibraryBase; }
        }

        /// <summary>
        /// Gets the copied, cut or dragged items.
        /// </summary>
        public List<IItemBase> Items
        {
            get { return _items; }
        }
        #endregion
    }
}
