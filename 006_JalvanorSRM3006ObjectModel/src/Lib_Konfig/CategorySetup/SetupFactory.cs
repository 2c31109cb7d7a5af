/*
 * Turns the text of a setup INI file into a setup object. It reads the long name from Info/LName
 * and the mode from Common/MeasMode, then picks the setup class that matches the mode.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup
{
  public static class SetupFactory
  {
    private const string InfoSection = "Info";
    private const string LNameKey = "LName";

    public static ISetup GetSetup(string iniContent)
    {
      IniMemoryReader iniReader = new IniMemoryReader(iniContent);
      string longName = iniReader.GetValueFromIni(InfoSection, LNameKey);
      string measMode = iniReader.GetValueFromIni("Common", "MeasMode");
      return CreateSetup(longName, measMode, iniContent);
    }

    private static ISetup CreateSetup(string longname, string measMode, string iniContent)
    {
      // Any exception, such as one from a setup constructor or from calling ToUpper on a null
      // mode, is logged and yields null.
      try
      {
        // The mode is upper-cased before comparing, so "Spectrum" gives SetupSpectrum. A mode
        // matching none of the eight names gives null.
        if (measMode.ToUpper() == "SPECTRUM") { return new SetupSpectrum(longname, iniContent); }
        if (measMode.ToUpper() == "SAFETY") { return new SetupSafety(longname, iniContent); }
        if (measMode.ToUpper() == "UMTS") { return new SetupUmts(longname, iniContent); }
        if (measMode.ToUpper() == "LEVEL") { return new SetupLevel(longname, iniContent); }
        if (measMode.ToUpper() == "SCOPE") { return new SetupScope(longname, iniContent); }
        if (measMode.ToUpper() == "DIRECTIONAL") { return new SetupDirectional(longname, iniContent); }
        if (measMode.ToUpper() == "IQ_ANALYZER") { return new SetupIQAnalyzer(longname, iniContent); }
        if (measMode.ToUpper() == "LTE") { return new SetupLte(longname, iniContent); }
        return null;
      }
      catch (Exception ex)
      {
        Alritra.Logging.Logger.WriteException(ex);
        return null;
      }
    }
  }
}
