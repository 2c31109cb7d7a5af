namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  public interface IPostprocessingDescriptorModel
  {
    /// <summary>
    /// On / off extrapolation
    /// </summary>
    bool IsOnExptrapolation { get; }

    /// <summary>
    /// Factor 10^(0.4 x N)
    /// </summary>
    float ExtrapolationFactor { get; }      // Factor 10^(0.4 x N)

    /// <summary>
    /// Factor 10^(0.4 x N), saved for eventual damping.
    /// </summary>
    float ExtrapolationFactorPostprocessing { get; }      // Factor 10^(0.4 x N)

    /// <summary>
    /// Both setters take the factor itself, not N. For example, N = 5 gives 10^2 = 100, and N = 0
    /// gives 1.
    /// </summary>
    void SetValues(bool aIsOnExptrapolation, float aExtrapolationFactor);
    /// <summary>
    /// This is the device-side setter, kept separate from SetValues.
    /// </summary>
    void SetValuesDevice(bool aIsOnExptrapolation, float aExtrapolationFactor);
    void Reset();
  }
}
