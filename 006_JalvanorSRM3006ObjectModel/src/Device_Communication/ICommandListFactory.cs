using System;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
  /// <summary>
  /// Interface of CommandListFactory
  /// </summary>
  public interface ICommandListFactory
  {
      /// <summary>
      /// Get Creator
      /// </summary>
      /// <param name="info">Version info</param>
      /// <returns>Command list creator</returns>
      ICommandListCreator GetCreator(VersionInfo info);

      /// <summary>
      /// Get creator for key value
      /// </summary>
      /// <returns>Command list creator</returns>
      ICommandListCreator GetCreatorforKeyValue();
  }
}
