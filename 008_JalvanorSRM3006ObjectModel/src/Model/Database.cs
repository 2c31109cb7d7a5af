/*
 * Concrete database kind whose behaviour all comes from DatabaseBase; the constructor only tags
 * the instance as DatabaseType.Database.
 */
using System;


using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;




namespace Jalvanor.SRM3006.ObjectModel.Model
{
	//******************************************************************************
	/// <summary>Storage</summary>
	[Serializable]
	public class Database : DatabaseBase, IDatabase
	{
		public Database()
			: base( DatabaseType.Database )
		{
		}
	}
}
