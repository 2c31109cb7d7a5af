/*
 * Internal exception kinds; None marks the case of no exception.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
  // Non visible Exception Type
  internal enum ExceptionType
  { 
      None,
      InvalidOperationException,
      UnauthorizedAccessException,
      Exception
  }
}
