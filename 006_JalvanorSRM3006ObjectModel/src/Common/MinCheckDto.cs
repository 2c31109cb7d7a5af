/*
 * Immutable record of an item's type and name together with its actual element count and the
 * required minimum, exposed read-only through IMinCheckDto.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Common
{
    class MinCheckDto : IMinCheckDto
    {
        private readonly string _itemType;
        private readonly string _itemName;
        private readonly int _numberElements; 
        private readonly int _numberMinElements;

        /// <summary>
        /// Only code in this assembly can create instances; the values are stored as given, with no
        /// check that numberElements reaches numberMinElements.
        /// </summary>
        internal MinCheckDto(string itemType, string itemName,  int numberElements, int numberMinElements)
        {
            _itemType = itemType;
            _itemName = itemName;
            _numberElements = numberElements;
            _numberMinElements = numberMinElements;
        }

        public string ItemType
        {
            get { return _itemType; }
        }

        public string ItemName
        {
            get { return _itemName; }
        }

        public int NumberElements
        {
            get { return _numberElements; }
        }

        public int MinNumberElements
        {
            get { return _numberMinElements; }
        }
    }
}
