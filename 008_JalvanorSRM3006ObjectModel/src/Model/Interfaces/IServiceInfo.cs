/*
 * Describes one service by name with its Fmin, Fmax and Rbw values, comparable for equality.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface IServiceInfo : IEquatable<IServiceInfo>
    {
        double Fmax { get; }
        double Fmin { get; }
        double Rbw { get; }
        string ServiceName { get; }
    }
}
