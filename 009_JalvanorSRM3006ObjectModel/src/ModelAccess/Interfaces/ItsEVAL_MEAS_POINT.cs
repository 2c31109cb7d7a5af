/*
 * Read-only point with an integer X index, double X and float Y.
 */
namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  public interface ItsEVAL_MEAS_POINT {

    int ulXIndex { get; }

    double rdX { get; }

    float rfY { get; }
  }
}
