/*
 * Declares an internal command whose constructor only invokes the base Command constructor and
 * sets nothing else.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable;

    internal class GetSiliconIDCmd : Command
    {
        public GetSiliconIDCmd()
        {
        }
    }
}
