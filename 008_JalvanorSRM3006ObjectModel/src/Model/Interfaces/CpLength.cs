/*
 * Two-valued setting held in ISetupLte.CpLength, with NORMAL as 0 and EXTENDED as 1.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public enum CpLength
	{
		NORMAL = 0,
		EXTENDED = 1
	}
}
