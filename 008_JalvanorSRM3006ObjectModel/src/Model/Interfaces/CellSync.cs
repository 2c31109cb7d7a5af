/*
 * Two-valued setting that ISetupLte reads and writes, with SYNC as 0 and NO_SYNC as 1.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public enum CellSync
	{
		SYNC = 0,
		NO_SYNC = 1
	}
}
