/*
 * Serializable SRMUser subclass with only a public parameterless constructor.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous
{
  [Serializable]
  public class NormalUser : SRMUser
  {
    public NormalUser() { }
  }
}
