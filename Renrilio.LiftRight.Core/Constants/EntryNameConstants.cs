/*
 * Holds fixed string keys for the lift entry fields. Each value is spelled exactly like its
 * constant's name and like the matching LiftDto property, so a key can be compared directly
 * against those property names.
 */
namespace Renrilio.LiftRight.Core.Constants
{
    public class EntryNameConstants
    {
        public const string HorizontalOrigin = "HorizontalOrigin";
        public const string HorizontalDestination = "HorizontalDestination";
        public const string VerticalOrigin = "VerticalOrigin";
        public const string VerticalDestination = "VerticalDestination";
        public const string RotationOrigin = "RotationOrigin";
        public const string RotationDestination = "RotationDestination";
        public const string LiftsPerMinute = "LiftsPerMinute";
        public const string ObjectWeight = "ObjectWeight";
        public const string Duration = "Duration";
        public const string Coupling = "Coupling";
    }
}
