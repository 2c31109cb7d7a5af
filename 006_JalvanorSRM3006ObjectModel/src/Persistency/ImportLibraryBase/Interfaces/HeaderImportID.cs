/*
 * Identifiers of import header fields, from LONGNAME first to CODING last.
 */
namespace Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase.Interfaces
{
    public enum HeaderImportID { LONGNAME, SHORTNAME, MANUFACTURER, DEVICENAME, MODEL, SERIALNUMBER, CALIBRATIONDATE, FMIN, FMAX, PROPERTY, MNOL, CHANNELS, CODING }
}
