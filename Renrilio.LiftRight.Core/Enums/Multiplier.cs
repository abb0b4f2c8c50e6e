/*
 * Enumerates 51 multiplier options in three runs of 17 named Short, Medium and Long, with each run
 * ordered 10Th, Half, then 1 through 15.
 */
namespace Renrilio.LiftRight.Core.Enums
{
    public static class Multiplier
    {
        /// <summary>
        /// Each value equals its run index times 17 plus its position in the run, and for N from 1
        /// to 15 that position is N + 1. For example, Medium3 is 1 × 17 + 4 = 21 and Long15 is 2 ×
        /// 17 + 16 = 50.
        /// </summary>
        public enum MultiplierOption
        {
            Short10Th = 0,
            ShortHalf = 1,
            Short1 = 2,
            Short2 = 3,
            Short3 = 4,
            Short4 = 5,
            Short5 = 6,
            Short6 = 7,
            Short7 = 8,
            Short8 = 9,
            Short9 = 10,
            Short10 = 11,
            Short11 = 12,
            Short12 = 13,
            Short13 = 14,
            Short14 = 15,
            Short15 = 16,
            /// <summary>
            /// Dividing any value by 17 gives 0, 1 or 2, the same numbers DurationOption uses for
            /// Short, Medium and Long.
            /// </summary>
            Medium10Th = 17,
            MediumHalf = 18,
            Medium1 = 19,
            Medium2 = 20,
            Medium3 = 21,
            Medium4 = 22,
            Medium5 = 23,
            Medium6 = 24,
            Medium7 = 25,
            Medium8 = 26,
            Medium9 = 27,
            Medium10 = 28,
            Medium11 = 29,
            Medium12 = 30,
            Medium13 = 31,
            Medium14 = 32,
            Medium15 = 33,
            Long10Th = 34,
            LongHalf = 35,
            Long1 = 36,
            Long2 = 37,
            Long3 = 38,
            Long4 = 39,
            Long5 = 40,
            Long6 = 41,
            Long7 = 42,
            Long8 = 43,
            Long9 = 44,
            Long10 = 45,
            Long11 = 46,
            Long12 = 47,
            Long13 = 48,
            Long14 = 49,
            Long15 = 50
        }
    }
}
