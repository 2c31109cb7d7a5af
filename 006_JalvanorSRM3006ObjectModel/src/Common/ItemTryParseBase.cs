using System;

namespace Jalvanor.SRM3006.ObjectModel.Common
{
    [Serializable]
    /// <summary>
    /// Base class for every ItemBase implementing ITryParsePattern,
    /// </summary>
    public class ItemTryParseBase : ItemBase, Interfaces.ITryParsePattern
    {
        /// <summary>
        /// Holds the reason of the last failed Try operation; starts empty, never null.
        /// </summary>
        private string _lastError;        
        public ItemTryParseBase()
        {
            _lastError = string.Empty;
        }

        protected string LastError
        {
            get
            {
                return _lastError;
            }
            set
            {
                _lastError = value;
            }
        }

        #region ITryParsePattern Members

        /// <summary>
        /// Use this function to retrieve the explanation of the last fail
        /// </summary>
        /// <returns></returns>
        public string GetLastError()
        {
            return LastError;
        }

        #endregion
    }
}
