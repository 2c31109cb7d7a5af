using System;
using System.Text;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Services.ModelImport
{
  /// <summary>
  /// Reads text files line by line and keeps track of the byte position of each line.
  /// String reading functions use Windows CodePage 1252.
  /// </summary>
  public class LineReader
  {
    private StreamReader reader;
    /// <summary>
    /// Constructor uses ANSI codepage (instead of default UFT8).
    /// </summary>
    /// <param name="aFileName">File to read</param>
    public LineReader(string aFileName)
    {
      // If the file does not exist, reader stays null, ReadLine returns null and setting a
      // position stores -1.
      if (File.Exists(aFileName))
        reader = new StreamReader(aFileName, System.Text.Encoding.GetEncoding(1252), true);
      _currentLine = null;
      _crlfLength = 0;
      _lineBegin = 0;
    }

    // Line length support:
    long _lineBegin;
    string _currentLine;
    long _crlfLength;

    public long NextLinePosition
    {
      get
      {
        if (_currentLine == null) return _lineBegin;
        // Byte offset just past the current line: its start plus its encoded length plus the line
        // break, e.g. 100 + 20 + 2 = 122 with CRLF.
        return _lineBegin + reader.CurrentEncoding.GetBytes(_currentLine).LongLength + _crlfLength;        
      }
      set
      {
        _currentLine = null;
        if (reader != null)
        {
          // The buffered data must be discarded, or ReadLine would continue from text read before
          // the seek.
          reader.BaseStream.Position = value;
          reader.DiscardBufferedData();
          _lineBegin = value;
        }
        else
          _lineBegin = -1;
      }
    }

    public long CurrentLinePosition
    {
      get { return _lineBegin; }
    }

    public string ReadLine()
    {
      if (reader == null) return null;
      // Moves the start past the previous line before reading the next one, so CurrentLinePosition
      // is the byte offset of the line just returned.
      if (_currentLine != null) _lineBegin += reader.CurrentEncoding.GetByteCount(_currentLine) + _crlfLength;
      _currentLine = reader.ReadLine();
      // On the first call the reader is rewound to offset 0 and the first line is read again. The
      // line returned is still the one read before the rewind.
      if (_crlfLength == 0)
      {
        _crlfLength = reader.CurrentEncoding.GetByteCount(ModelCsv.CsvDbImportExportValueConverter.NewLine);
        string reference = _currentLine;
        NextLinePosition = 0;
        string secondline = reader.ReadLine();
        if (reference != null && secondline != null)
          _lineBegin = reader.CurrentEncoding.GetByteCount(secondline.Substring(0, secondline.IndexOf(reference, StringComparison.Ordinal)));
        // A file saved with LF (or CR) line ends has a one-byte line end; the bytes after the first
        // line tell, and the stream is put back where the reader left it.
        long lReaderPosition = reader.BaseStream.Position;
        reader.BaseStream.Position = _lineBegin + reader.CurrentEncoding.GetByteCount(reference ?? "");
        if (reader.BaseStream.ReadByte() != '\r' || reader.BaseStream.ReadByte() != '\n')
          _crlfLength = reader.CurrentEncoding.GetByteCount("\n");
        reader.BaseStream.Position = lReaderPosition;
        _currentLine = reference;
      }
      return _currentLine;
    }

    public void Close()
    {
      if (reader != null)
        reader.Close();
    }
  }
}
