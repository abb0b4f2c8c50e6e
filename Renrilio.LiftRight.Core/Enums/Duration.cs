/*
 * Lists duration choices, nested as Duration.DurationOption; None is 3, and the default value 0 is
 * Short.
 */
namespace Renrilio.LiftRight.Core.Enums
{
    public static class Duration
    {
        public enum DurationOption
        {
            Short = 0,
            Medium = 1,
            Long = 2,
            None = 3
        }
    }
}
