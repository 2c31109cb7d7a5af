/*
 * Classifies an exception as a file sharing or lock conflict from its HRESULT.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalvanor.SRM3006.ObjectModel.Common.Interface{
    public static class FileIOhelpers{
       public static bool isFileLocked(Exception aException){
        // Masking with 0xFFFF keeps the low 16 bits, which hold the Win32 error code in a
        // Win32-derived HRESULT.
        int errorCode = Marshal.GetHRForException(aException) & ((1 << 16) - 1);
        return errorCode == 32 || errorCode == 33;
        //          ERROR_SHARING_VIOLATION       ERROR_LOCK_VIOLATION 
        }
  }
}
