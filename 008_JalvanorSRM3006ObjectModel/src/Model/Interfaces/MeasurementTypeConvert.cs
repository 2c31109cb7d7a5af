/*
 * Converts measurement types both ways between the model's MeasurementType and the device-memory
 * MeasurementTypeTzm, and turns an IndexInfoTzm into a DatasetId. Each direction is a switch that
 * starts from a fallback value, so any value without a case returns that fallback instead of
 * failing. The fallbacks differ: Spectrum in one direction and LevelRecorder in the other. Most
 * pairs share a name, but SafetyCon pairs with Safety_Condensed, LevelRecorder with Level,
 * DirectionExternal with Direction_External and Unknown with None.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public static class MeasurementTypeConvert
  {
    #region public
    public static MeasurementTypeTzm GetMeasurementTypeTzm(MeasurementType aMeasurementType)
    {
      // Fallback for any value without a case, such as an integer cast to the enum that names no
      // member.
      MeasurementTypeTzm tMeasurementTypeTzm = MeasurementTypeTzm.Spectrum;
      try
      {
        switch (aMeasurementType)
        {
          case MeasurementType.Spectrum:
            tMeasurementTypeTzm = MeasurementTypeTzm.Spectrum;
            break;
          case MeasurementType.SpectrumSgram:
            tMeasurementTypeTzm = MeasurementTypeTzm.SpectrumSgram;
            break;
          case MeasurementType.Safety:
            tMeasurementTypeTzm = MeasurementTypeTzm.Safety;
            break;
          case MeasurementType.SafetyCon:
            // The two enums spell this member differently, and the reverse switch maps
            // Safety_Condensed back to SafetyCon.
            tMeasurementTypeTzm = MeasurementTypeTzm.Safety_Condensed;
            break;
          case MeasurementType.LevelRecorder:
            // LevelRecorder and Level form a pair, so both directions agree.
            tMeasurementTypeTzm = MeasurementTypeTzm.Level;
            break;
          case MeasurementType.Umts:
            tMeasurementTypeTzm = MeasurementTypeTzm.UMTS;
            break;
          case MeasurementType.Lte:
            tMeasurementTypeTzm = MeasurementTypeTzm.Lte;
            break;
          case MeasurementType.Scope:
            tMeasurementTypeTzm = MeasurementTypeTzm.Scope;
            break;
          case MeasurementType.ScopeSgram:
            tMeasurementTypeTzm = MeasurementTypeTzm.ScopeSgram;
            break;
          case MeasurementType.Direction:
            tMeasurementTypeTzm = MeasurementTypeTzm.Direction;
            break;
          case MeasurementType.DirectionExternal:
            tMeasurementTypeTzm = MeasurementTypeTzm.Direction_External;
            break;
          case MeasurementType.IQAnalyzer:
            tMeasurementTypeTzm = MeasurementTypeTzm.IQAnalyzer;
            break;
          case MeasurementType.Mixed:
            tMeasurementTypeTzm = MeasurementTypeTzm.Mixed;
            break;
          case MeasurementType.Unknown:
            // Unknown maps to None, and None maps back to Unknown below, so the "no type" value
            // round-trips.
            tMeasurementTypeTzm = MeasurementTypeTzm.None;
            break;
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      return tMeasurementTypeTzm;
    }
    /// <summary>
    /// Declared as an extension on MeasurementTypeTzm, so it can be called as
    /// value.GetMeasurementType().
    /// </summary>
    public static MeasurementType GetMeasurementType(this MeasurementTypeTzm aMeasurementTypeTzm)
    {
      // Here the fallback is LevelRecorder rather than Spectrum. A Tzm value without a case
      // therefore becomes LevelRecorder, which converts back to Level, not to the original value.
      var tMeasurementType = MeasurementType.LevelRecorder;
      try
      {
        switch (aMeasurementTypeTzm)
        {
          case MeasurementTypeTzm.Spectrum:
            tMeasurementType = MeasurementType.Spectrum;
            break;
          case MeasurementTypeTzm.SpectrumSgram:
            tMeasurementType = MeasurementType.SpectrumSgram;
            break;
          case MeasurementTypeTzm.Safety:
            tMeasurementType = MeasurementType.Safety;
            break;
          case MeasurementTypeTzm.Safety_Condensed:
            tMeasurementType = MeasurementType.SafetyCon;
            break;
          case MeasurementTypeTzm.Level:
            tMeasurementType = MeasurementType.LevelRecorder;
            break;
          case MeasurementTypeTzm.UMTS:
            tMeasurementType = MeasurementType.Umts;
            break;
          case MeasurementTypeTzm.Lte:
            tMeasurementType = MeasurementType.Lte;
            break;
          case MeasurementTypeTzm.Scope:
            tMeasurementType = MeasurementType.Scope;
            break;
          case MeasurementTypeTzm.ScopeSgram:
            tMeasurementType = MeasurementType.ScopeSgram;
            break;
          case MeasurementTypeTzm.Direction:
            tMeasurementType = MeasurementType.Direction;
            break;
          case MeasurementTypeTzm.Direction_External:
            tMeasurementType = MeasurementType.DirectionExternal;
            break;
          case MeasurementTypeTzm.IQAnalyzer:
            tMeasurementType = MeasurementType.IQAnalyzer;
            break;
          case MeasurementTypeTzm.Mixed:
            tMeasurementType = MeasurementType.Mixed;
            break;
          case MeasurementTypeTzm.None:
            tMeasurementType = MeasurementType.Unknown;
            break;
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      return tMeasurementType;
    }
    /// <summary>
    /// Extension on IndexInfoTzm; Index and Subindex are passed to DatasetId in that order.
    /// </summary>
    public static DatasetId GetDataSetID(this IndexInfoTzm aIndexInfoTzm)
    {
      return new DatasetId(aIndexInfoTzm.Index, aIndexInfoTzm.Subindex);
    }

    #endregion
  }
}
