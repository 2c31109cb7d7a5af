/*
 * A list of self-test result strings, exposed through ISelftestResult with no added behavior.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    public class SelftestResult : List<string>, ISelftestResult
    {
        public SelftestResult()
        {
        }
    }
}
