namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	/// <summary>
	/// The members have no explicit values, so the order fixes their numbers.
	/// </summary>
	public enum DfResultFlag
	{
		ACTUAL,		// Direction has been evaluated from measured data
		CALCULATED, // Direction has been calculated because cable correction was on
		MANUAL		// Direction has been set manually
	}
}
