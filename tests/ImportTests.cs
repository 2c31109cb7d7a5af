/*
 * Writes a small semicolon-separated antenna file to the temp folder and runs it through
 * ImportService.Import into a fresh Library. A file with a valid last calibration point should
 * yield one antenna, found by its long name. An unparsable point should yield no item, an error
 * line past the header and an empty library. A second test reads transmitter table text from
 * memory through TransmitterTableImportStrategy and expects one row.
 */
using System;
using System.IO;
using System.Text;
using Jalvanor.SRM3006.Infrastructure.Library.Services;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// Import of an antenna from a CSV file into the library, through ImportService.Import, the
    /// part of the import wizard that reads the chosen file; import of a transmitter table from CSV
    /// text.
    /// </summary>
    public class ImportTests
    {
        [Theory]
        [InlineData("200 MHz;12,25", true)]
        [InlineData("200 MHz;twelve", false)]
        public void AntennaFromCsvLandsInTheLibrary(string lastPoint, bool accepted)
        {
            // A GUID in the name gives each run its own file, so concurrent runs cannot overwrite
            // each other.
            string path = Path.Combine(Path.GetTempPath(), "srmimport" + Guid.NewGuid().ToString("N") + ".csv");
            // Twelve key lines and a column header come before the points, so lastPoint is the
            // fifteenth line. With DecimalSeperator.Comma, "12,25" reads as 12.25, while "twelve"
            // cannot be parsed.
            File.WriteAllLines(path, new[]
            {
                "LONGNAME;Imported antenna", "SHORTNAME;IMP", "MANUFACTURER;", "DEVICENAME;", "MODEL;", "SERIALNUMBER;",
                "CALIBRATIONDATE;", "FMIN;", "FMAX;", "PROPERTY;E-Field", "MNOL;", "CHANNELS;",
                "Frequency;Antenna factor [dB/m]", "100 MHz;10,5", lastPoint
            });
            Library library = new Library();
            int lineIndex;
            try
            {
                IItemLongNameBase item = new ImportService().Import(ImportItemType.Antenna, library, path,
                    ColumnSeperator.Semicolon, DecimalSeperator.Comma, out lineIndex);

                if (accepted)
                {
                    Assert.Equal(0, lineIndex);
                    IAntenna antenna = library.GetAntenna("Imported antenna");
                    Assert.Same(item, antenna);
                    Assert.Equal(2, antenna.CalibrationPoints.Count);
                    Assert.Equal(12.25f, antenna.CalibrationPoints[1].CalValue);
                }
                else
                {
                    Assert.Null(item);
                    // The bad point is the fifteenth line, index 14 whether counted from 0 or 1.
                    // Greater than 13 therefore rules out an error blamed on the header lines.
                    Assert.True(lineIndex > 13);
                    Assert.Equal(0, library.Antennas.Count);
                }
            }
            finally
            {
                // The finally block removes the temp file even when an assertion fails.
                File.Delete(path);
            }
        }

        [Fact]
        public void ATransmitterRowWithAnEmptyTestModeIsImported()
        {
            // The data row has five fields and its fourth is empty. The test name calls that field
            // the test mode.
            string text = "LONGNAME;Transmitters\r\nSHORTNAME;TX\r\nName;Centerfrequency[Hz];CBW[Hz]\r\nTower;900000000;200000;;V\r\n";
            int lineIndex;
            // The text is wrapped as UTF-8 bytes in a MemoryStream, so no file is needed.
            var table = (ITransmitterTable)new TransmitterTableImportStrategy().Import(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(text))),
                ColumnSeperator.Semicolon, DecimalSeperator.Comma, out lineIndex);
            Assert.Equal(0, lineIndex);
            Assert.Equal(1, table.Transmitters.Count);
        }
    }
}
