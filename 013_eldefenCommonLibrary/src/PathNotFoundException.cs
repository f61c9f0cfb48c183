using System;

namespace eldefen.Common.Library
{
    /// <summary>Raised when a path given to a shell view does not exist.</summary>
    public class PathNotFoundException : Exception
    {
        public PathNotFoundException(string message) : base(message) { }
    }
}
