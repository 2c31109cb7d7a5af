using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces
{
    /// <summary>
    /// Interface of TraceValueUmts
    /// </summary>
    public interface ITraceUmtsValueTzm : ITraceBaseValue
    {
        /// <summary>
        /// Codechannel
        /// </summary>
        short Code { get; }

        /// <summary>
        /// Value/Test Indicator is selected
        /// </summary>
        bool isSelected { get; }
    }
}
