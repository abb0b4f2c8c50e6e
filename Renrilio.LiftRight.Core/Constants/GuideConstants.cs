/*
 * Provides seven guide titles in a fixed order as one static list.
 */
using System.Collections.Generic;

namespace Renrilio.LiftRight.Core.Constants
{
    public static class GuideConstants
    {
        /// <summary>
        /// This one list instance is shared by all callers, so any change to it is seen everywhere.
        /// </summary>
        public static List<string> Guides = new List<string>
        {
            "Horizontal Location",
            "Vertical Location",
            "Angle of Rotation",
            "Lifts Per Minute",
            "Duration",
            "Coupling",
            "Object Weight"
        };
    }
}
