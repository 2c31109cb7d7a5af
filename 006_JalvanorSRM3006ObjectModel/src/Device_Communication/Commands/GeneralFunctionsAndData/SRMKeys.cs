namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    /// <summary>
    /// SRM Key enumeration
    /// </summary>
    internal enum SRMKeys
    {
        /// <summary>
        /// Key HSK1
        /// </summary>
        HSK1 = 0,
        /// <summary>
        /// Key HSK2
        /// </summary>
        HSK2 = 1,
        /// <summary>
        /// Key HSK3
        /// </summary>
        HSK3 = 2,
        /// <summary>
        /// Key HSK4
        /// </summary>
        HSK4 = 3,
        /// <summary>
        /// Key HSK5
        /// </summary>
        HSK5 = 4,
        /// <summary>
        /// Key HSK6
        /// </summary>
        HSK6 = 5,
        /// <summary>
        /// Key VSK1
        /// </summary>
        VSK1 = 6,
        /// <summary>
        /// Key VSK2
        /// </summary>
        VSK2 = 7,
        /// <summary>
        /// Key VSK3
        /// </summary>
        VSK3 = 8,
        /// <summary>
        /// Key VSK4
        /// </summary>
        VSK4 = 9,
        /// <summary>
        /// Key VSK5
        /// </summary>
        VSK5 = 10,
        /// <summary>
        /// Key VSK6
        /// </summary>
        VSK6 = 11,
        /// <summary>
        /// Key 0
        /// </summary>
        Zero = 12,
        /// <summary>
        /// Key 1
        /// </summary>
        One = 13,
        /// <summary>
        /// Key 2
        /// </summary>
        Two = 14,
        /// <summary>
        /// Key 3
        /// </summary>
        Three = 15,
        /// <summary>
        /// Key 4
        /// </summary>
        Four = 16,
        /// <summary>
        /// Key 5
        /// </summary>
        Five = 17,
        /// <summary>
        /// Key 6
        /// </summary>
        Six = 18,
        /// <summary>
        /// Key 7
        /// </summary>
        Seven = 19,
        /// <summary>
        /// Key 8
        /// </summary>
        Eight = 20,
        /// <summary>
        /// Key 9
        /// </summary>
        Nine = 21,
        /// <summary>
        /// Key Ok
        /// </summary>
        Ok = 22,
        /// <summary>
        /// Key Dot
        /// </summary>
        Dot = 23,
        /// <summary>
        /// Key Escape
        /// </summary>
        Esc = 24,
        /// <summary>
        /// Key Menu
        /// </summary>
        Menu = 25,
        /// <summary>
        /// Key Hold
        /// </summary>
        Hold = 26,
        /// <summary>
        /// Key Save
        /// </summary>
        Save = 27,
        /// <summary>
        /// Key Left
        /// </summary>
        Left = 28,
        /// <summary>
        /// Key Right
        /// </summary>
        Right = 29
    }
}
