/*
 * Paste-area database kind whose behaviour all comes from DatabaseBase; the constructor only tags
 * the instance as DatabaseType.DbPaste.
 */
using System;


using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;




namespace Jalvanor.SRM3006.ObjectModel.Model
{
	//******************************************************************************
	/// <summary>Paste</summary>
	[Serializable]
	public class DbPaste : DatabaseBase, IDbPaste
	{
		public DbPaste()
			: base( DatabaseType.DbPaste )
		{
		}
	}
}
