using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using System;
using System.Linq;

namespace Jalvanor.SRM3006.ObjectModel.Common
{
    /// <summary>
    /// Base for model items. It holds an untyped Parent and raises change notifications. The event
    /// is not serialized, so subscribers are lost after a round trip.
    /// </summary>
    [Serializable]
    public class ItemBase : IItemBase
    {
        private object _parent;

        /// <summary>
        /// Parent
        /// </summary>
        public object Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Provide Publisher of OnItemChanged
        /// (Readonly Publisher is private)
        /// </summary>
        [field: NonSerialized]
        public event ItemChangedEventHandler OnItemChanged;

        /// <summary>
        /// Send OnItemChanged from this instance
        /// </summary>
        /// <param name="args"></param>
        protected void NotifyItemChanged(ItemEventArgs args)
        {
            NotifyItemChanged(this, args);
        }

        /// <summary>
        /// Lets derived code raise the event on behalf of another sender. With no subscribers,
        /// nothing happens.
        /// </summary>
        protected void NotifyItemChanged(object obj, ItemEventArgs args)
        {
            if (OnItemChanged != null)
            {
                OnItemChanged(obj, args);
            }
        }
    }
}
