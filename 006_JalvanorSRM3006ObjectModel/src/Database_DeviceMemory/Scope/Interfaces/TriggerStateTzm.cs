namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces
{
    /// <summary>
    /// Trigger state of the Scope measurement
    /// </summary>
    public enum TriggerStateTzm
    {
        /// <summary>
        /// No state
        /// </summary>
        NO,
        /// <summary>
        /// Triggered
        /// </summary>
        TRIGGERED,
        /// <summary>
        /// Stopped
        /// </summary>
        STOPPED,
        /// <summary>
        /// Wait for arming
        /// </summary>
        WAIT_ARMING,
        /// <summary>
        /// Armed
        /// </summary>
        ARMED,
        /// <summary>
        /// Wait for next trigger
        /// </summary>
        WAIT_NEXT_TRIGGER,
        /// <summary>
        /// Wait for holdoff
        /// </summary>
        WAIT_HOLDOFF,
    };
}
