/*
 * Language collection in which AddNew and AddNewJalvanorDirectional both create a plain Language
 * and add it through the base class. RemoveItem, reachable only through
 * ILanguageCollectionInternal, passes the item to RemoveTzm.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage
{
	[Serializable]
	public class LanguageCollection : LibraryBaseCategoryCollection<ILanguage>, ILanguageCollectionInternal
	{
		public override ILanguage AddNew()
		{
			ILanguage newItem = new Language();
			return base.AddNew(newItem);
		}

		public override ILanguage AddNewJalvanorDirectional()
		{
			ILanguage newItem = new Language();
			return base.AddNew(newItem);
		}
		void ILanguageCollectionInternal.RemoveItem(ILanguage item)
		{
			RemoveTzm(item);
		}
	}
}
