// Stand-in for AssemblySource of Caliburn.Micro's WPF package, which is not served.
using System.Collections.Generic;
using System.Reflection;

namespace Caliburn.Micro
{
    /// <summary>
    /// The assemblies in which the framework looks for views and exported parts.
    /// </summary>
    public static class AssemblySource
    {
        public static readonly IList<Assembly> Instance = new List<Assembly>();
    }
}
