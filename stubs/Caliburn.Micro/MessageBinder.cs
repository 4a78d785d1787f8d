// Stand-in for MessageBinder and ActionExecutionContext of Caliburn.Micro's WPF package, which is
// not served. Nothing here attaches messages: the table of special values is only kept.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Caliburn.Micro
{
    /// <summary>
    /// The special values, such as "$mousepoint", that action parameters may name.
    /// </summary>
    public static class MessageBinder
    {
        public static readonly Dictionary<string, Func<ActionExecutionContext, object>> SpecialValues =
            new Dictionary<string, Func<ActionExecutionContext, object>>();
    }

    /// <summary>
    /// The event that triggered an action and the element it came from.
    /// </summary>
    public class ActionExecutionContext
    {
        public object EventArgs { get; set; }

        public FrameworkElement Source { get; set; }
    }
}
