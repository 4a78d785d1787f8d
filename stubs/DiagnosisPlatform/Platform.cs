// Stand-in for the diagnosis platform that starts FeedbackTool (a host program, not rebuilt): the
// FIN of the vehicle in diagnosis comes from the environment variable DIAGNOSIS_PLATFORM_FIN.
using System;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// The platform's data on the current diagnosis.
    /// </summary>
    public class Platform
    {
        /// <summary>
        /// The FIN of the vehicle in diagnosis; empty when none is known.
        /// </summary>
        public string Fin => Environment.GetEnvironmentVariable("DIAGNOSIS_PLATFORM_FIN") ?? string.Empty;
    }
}
