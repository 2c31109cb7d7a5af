using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities
{
    /// <summary>
    /// The bit values follow the Win32 PlaySound flags, so they must not be renumbered.
    /// </summary>
    [Flags]
    public enum SoundFlags
    {
        /// <summary>
        /// SND_SYNC is zero, so it cannot be tested with HasFlag. It is the value meant when no
        /// async flag is set.
        /// </summary>
        SND_SYNC = 0x0,
        SND_ASYNC = 0x1,
        SND_NODEFAULT = 0x2,
        SND_MEMORY = 0x4,
        SND_LOOP = 0x8,
        SND_NOSTOP = 0x10,
        SND_PURGE = 0x40,
        SND_NOWAIT = 0x2000,
        SND_ALIAS = 0x00010000, // The sound is identified by a registry entry that associates the given name with a waveform.
        /// <summary>
        /// SND_ALIAS_ID includes the SND_ALIAS bit, and SND_RESOURCE includes the SND_MEMORY bit.
        /// </summary>
        SND_ALIAS_ID = 0x00110000,
        SND_FILENAME = 0x00020000, // The pszSound parameter is a pointer to a file name.
        SND_RESOURCE = 0x00040004
    }
}
