/*
 * Handler signature for a failed item addition, carrying item-changing event args.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Common
{
    [Serializable]
    public delegate void ItemAddingFailedEventHandler(object obj, ItemChangingEventArgs args);
}
