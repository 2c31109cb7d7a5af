/*
 * Orders measurements by Info.Index, then by Info.Subindex, with null sorting before any non-null
 * item. For example, Index 1/Subindex 2 against Index 1/Subindex 3 gives -1. The typed overloads
 * cast both arguments to IInfoBase and use the same rule.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Comparer
{
	public static class MeasurementComparer
	{
		public static Int32 CompareByIndex(ISubMeasurementTzm x, ISubMeasurementTzm y)
		{
			return CompareByIndex((IInfoBase)x, (IInfoBase)y);
		}

		public static Int32 CompareByIndex(IMeasurementNewTzm x, IMeasurementNewTzm y)
		{
			return CompareByIndex((IInfoBase)x, (IInfoBase)y);
		}

		public static Int32 CompareByIndex(IInfoBase x, IInfoBase y)
		{
			if(x == null)
			{
				if(y == null)
				{
					return 0;
				}
				else
				{
					return -1;
				}
			}
			else
			{
				if(y == null)
				{
					return 1;
				}
			}
			if(x.Info.Index > y.Info.Index)
			{
				return 1;
			}
			if(x.Info.Index < y.Info.Index)
			{
				return -1;
			}
			if(x.Info.Subindex > y.Info.Subindex)
			{
				return 1;
			}
			if(x.Info.Subindex < y.Info.Subindex)
			{
				return -1;
			}
			return 0;
		}
	}
}
