/*
 * Holds a text comment and a voice comment stream, comparable for equality and duplicated through
 * copy().
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface IComments : IEquatable<IComments>, IEqualityComparer<IComments>
    {
        string Comment {get;}
        Stream VoiceComment {get;}
        IComments copy();
    }
}
