/*
 * Return codes, with zero for no error and others for parameter errors.
 */
namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
  public enum teRETURN_CODE
  {
    eNO_ERR = 0,

    eERR_INVALID_PARA = 1,
    eERR_PARA_RANGE = 2
  }
}
