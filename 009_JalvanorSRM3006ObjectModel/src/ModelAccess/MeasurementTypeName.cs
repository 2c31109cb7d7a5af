namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    #region Measurement types
    /// <summary>
    /// This static class provides the access to the measurement names
    /// of the different measurement types.
    /// </summary>
    public static class MeasurementTypeName
    {
        /// <summary>
        /// Public method to get the measurement type name of the passed 
        /// type. 
        /// </summary>
        /// <param name="aMeasurementType">Measurement type as enum type.</param>
        /// <returns>A String as measurement type name</returns>
        public static string Name(
                          Model.Interfaces.MeasurementType aMeasurementType)
        {
            // The enum name is appended to a fixed prefix, so the text lookup key is
            // "ID_MeasurementTypeName." plus the enum member name; renaming a member changes the
            // key.
            return Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_MeasurementTypeName." + $"{aMeasurementType}");
        }

        /// <summary>
        /// Public method to get the measurement type name of the passed 
        /// type. 
        /// </summary>
        /// <param name="aMeasurementType">Measurement type as enum type.</param>
        /// <returns>A String as measurement type name</returns>
        public static string Name(Database_DeviceMemory.Common.Interfaces.MeasurementTypeTzm aMeasurementType)
        {
            // The device-memory type is mapped to the model type first, so both overloads share
            // one set of text keys.
            var retMeasurementType = Model.Interfaces.MeasurementTypeConvert.GetMeasurementType(aMeasurementType);
            return Name(retMeasurementType);
        }
    }
    #endregion
}
