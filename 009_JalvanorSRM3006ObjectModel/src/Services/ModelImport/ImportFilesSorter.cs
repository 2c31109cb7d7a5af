/*
 * Orders import file paths by name without folder or extension. Numbers read between underscores
 * are compared by value, and names ending in ScreenshotHeader go after the others. String
 * comparison decides whenever no number can be read or the numbers tie.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.ModelAccess;

namespace Jalvanor.SRM3006.ObjectModel.Services.ModelImport
{
  internal class ImportFilesSorter : System.Collections.IComparer
  {
    public int Compare( object x, object y )
    {
      string xs = Path.GetFileNameWithoutExtension( (string)x );
      string ys = Path.GetFileNameWithoutExtension( (string)y );
      if( xs.Equals( ys ) )
        return 0;
      bool xnum = ( ( xs[ xs.Length - 1 ] <= '9' ) && ( xs[ xs.Length - 1 ] >= '0' ) );
      bool ynum = ( ( ys[ ys.Length - 1 ] <= '9' ) && ( ys[ ys.Length - 1 ] >= '0' ) );
      if( xnum && (ynum != false))
      {
        try
        {
          // Reads the number after the last underscore; e.g. Shot_2 against Shot_10 compares 2
          // with 10, so Shot_2 comes first, unlike in text order.
          int xint = int.Parse( xs.Substring( xs.LastIndexOf( '_' ) + 1 ) );
          int yint = int.Parse( ys.Substring( ys.LastIndexOf( '_' ) + 1 ) );
          return xint.CompareTo( yint );
        }
        catch // file name not compatible with screenshot 
        {
          return xs.CompareTo( ys );
        }
      }
      else // names not both ending in a digit, for example ScreenshotHeader
      {
        bool xheader = xs.EndsWith( "ScreenshotHeader" );
        bool yheader = ys.EndsWith( "ScreenshotHeader" );
        // Header names sort after all non-header names.
        if( ! xheader  && yheader  ) return -1;
        if( xheader && !yheader ) return 1;
        try
        {
          // The ID is the segment between the last two underscores, e.g. 3 in Run_3_Data; a name
          // without an underscore throws here and falls back to string comparison.
          string xId = xs.Substring( 0, xs.LastIndexOf( '_' ) ); xId = xId.Substring(1 + xId.LastIndexOf('_') );
          int xi;
          if (xId.Length>0)
            xi = int.Parse(xId);
          else
            return xs.CompareTo(ys);          
          string yId = ys.Substring(0, ys.LastIndexOf('_')); yId = yId.Substring( 1+yId.LastIndexOf('_') );
          int yi;
          if (yId.Length>0)
            yi = int.Parse(yId);
          else
            return xs.CompareTo(ys);
          if( xi != yi)
            return xi.CompareTo(yi);
        }
        catch(Exception)
        {
          return xs.CompareTo(ys);
        }
        return xs.CompareTo(ys);
      }
    }
  }
}
