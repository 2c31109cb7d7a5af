/*
 * A collection of setups keyed by long name, in which AddNew is not supported and adding a setup
 * whose long name already exists becomes a choice for the user. TryAdd asks through modal message
 * boxes and may call Replace, which removes the old setup and appends the new one.
 */
using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup
{
    /// <summary>
    /// The ItemCollection implements an <see cref="IItemLongNameBaseCollection"/> of <see cref="Setup"/> objects.
    /// </summary>
    [Serializable]
    public class SetupCollection : ItemLongNameBaseCollection<ISetup>, ISetupCollectionInternal
    {
        #region Public members

        /// <summary>
        /// Add new ISetup to the ISetupCollection
        /// </summary>
        /// <returns></returns>
        public override ISetup AddNew()
        {
            // Both creation overrides return null, so no empty setup is created through this
            // collection.
            return null;
        }
        public override ISetup AddNewJalvanorDirectional()
        {
            return null;
        }

        #endregion

        #region Internal members

        public void Replace(ISetup sOld, ISetup dNew)
        {
            // The index only tests membership: the new setup is appended through Add, not placed
            // at the old position.
            int index = List.IndexOf(sOld);
            if (index < 0)
            {
                return;
            }
            RemoveTzm(sOld);
            Add(dNew);
        }

        void ISetupCollectionInternal.RemoveItem(ISetup item)
        {
            RemoveTzm(item);
        }

        public override bool TryAdd(ISetup item)
        {
            // CollectionContainsLongname gives -1 when no setup has this long name, and in that
            // case the base TryAdd handles the item.
            int index = CollectionContainsLongname(item.LongName);
            // Wenn noch nicht enthalten, gehts hier normal weiter.
            if (index == -1)
            {
                return base.TryAdd(item);
            }
            // Wenn exisitert bereits und items sind gleich
            // => melden, nichts tun
            if (this[index].Equals(item))
            {
                // Same name and equal content: inform the user and leave the collection unchanged.
                MessageBoxView messageBox = new MessageBoxView(string.Format(LanguagePicker.Instance.GetValueForID("ID_SetupMultipleCopyError"), item.LongName),
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                messageBox.ShowDialog();
                return true;
            }
            // Wenn exisitert bereits und items sind nicht gleich
            // => nachfragen und gegebenenfalls ersetzen.
            MessageBoxView mb = new MessageBoxView(string.Format(LanguagePicker.Instance.GetValueForID("ID_SetupReplacementCopy"), item.LongName),
                "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            // Blocks until the user answers, and only Yes replaces the existing setup.
            DialogResult res = mb.ShowDialog();
            if (res== DialogResult.Yes)
            {
                Replace(this[index], item);
                return true;
            }
            // True is returned whether or not the user agreed, so callers cannot tell a
            // replacement from a refusal by the result.
            return true;
        }
        #endregion
    }
}
