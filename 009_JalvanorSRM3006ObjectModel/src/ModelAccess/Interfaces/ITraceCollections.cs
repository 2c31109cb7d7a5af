/*
 * Declares a delegate that takes one string and returns nothing.
 */
namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces{
  public delegate void ModelChangeHandler( string aChange );
  
}
