/*
 * Maps each MultiplierOption to a fixed multiplier through one switch. The values form three runs,
 * Short, Medium and Long. Each run has the suffixes 10Th, Half and 1 to 15, and within a run the
 * values never rise as the suffix moves along. No state is kept, so any number of callers may
 * share one instance.
 */
using Renrilio.LiftRight.Business.Interfaces;
using static Renrilio.LiftRight.Core.Enums.Multiplier;

namespace Renrilio.LiftRight.Business.Services
{
    public class FrequencyMultiplier : IFrequencyMultiplier
    {
        /// <summary>
        /// For the same suffix, the Short value is always above the Medium value, and Medium is
        /// above Long. For example, Short5, Medium5 and Long5 give 0.80, 0.60 and 0.35. A table
        /// change that breaks this ordering changes how the three runs compare.
        /// </summary>
        public double MultiplierDetermine(MultiplierOption multiplier)
        {
            // Starts at 0 so that any option not listed below falls through to the empty default
            // and returns 0. An added enum member therefore yields 0 until a case is written for
            // it.
            double returnMultiplyValue = 0.0;

            switch (multiplier)
            {
                // Short10Th through Medium12 form one descending series. It resets at Medium10Th,
                // where 0.95 follows 0.28, so there are two runs of values rather than one.
                case MultiplierOption.Short10Th:
                    // The Short run is the only one that never reaches 0. It falls from 1.00 at
                    // Short10Th to 0.28 at Short15, and Short15 is its last entry.
                    returnMultiplyValue = 1.00;
                    break;
                case MultiplierOption.ShortHalf:
                    returnMultiplyValue = 0.97;
                    break;
                case MultiplierOption.Short1:
                    returnMultiplyValue = 0.94;
                    break;
                case MultiplierOption.Short2:
                    returnMultiplyValue = 0.91;
                    break;
                case MultiplierOption.Short3:
                    returnMultiplyValue = 0.88;
                    break;
                case MultiplierOption.Short4:
                    returnMultiplyValue = 0.84;
                    break;
                case MultiplierOption.Short5:
                    returnMultiplyValue = 0.80;
                    break;
                case MultiplierOption.Short6:
                    returnMultiplyValue = 0.75;
                    break;
                case MultiplierOption.Short7:
                    returnMultiplyValue = 0.70;
                    break;
                case MultiplierOption.Short8:
                    returnMultiplyValue = 0.60;
                    break;
                case MultiplierOption.Short9:
                    returnMultiplyValue = 0.52;
                    break;
                case MultiplierOption.Short10:
                    returnMultiplyValue = 0.45;
                    break;
                case MultiplierOption.Short11:
                    returnMultiplyValue = 0.41;
                    break;
                case MultiplierOption.Short12:
                    returnMultiplyValue = 0.37;
                    break;
                case MultiplierOption.Short13:
                    returnMultiplyValue = 0.34;
                    break;
                case MultiplierOption.Short14:
                    returnMultiplyValue = 0.31;
                    break;
                case MultiplierOption.Short15:
                    returnMultiplyValue = 0.28;
                    break;
                // The Medium run starts at 0.95, below Short10Th's 1.00. It falls to 0.21 at
                // Medium12 and then drops straight to 0 rather than continuing to shrink.
                case MultiplierOption.Medium10Th:
                    returnMultiplyValue = 0.95;
                    break;
                case MultiplierOption.MediumHalf:
                    returnMultiplyValue = 0.92;
                    break;
                case MultiplierOption.Medium1:
                    returnMultiplyValue = 0.88;
                    break;
                case MultiplierOption.Medium2:
                    returnMultiplyValue = 0.84;
                    break;
                case MultiplierOption.Medium3:
                    returnMultiplyValue = 0.79;
                    break;
                case MultiplierOption.Medium4:
                    returnMultiplyValue = 0.72;
                    break;
                case MultiplierOption.Medium5:
                    returnMultiplyValue = 0.60;
                    break;
                case MultiplierOption.Medium6:
                    returnMultiplyValue = 0.50;
                    break;
                case MultiplierOption.Medium7:
                    returnMultiplyValue = 0.42;
                    break;
                case MultiplierOption.Medium8:
                    returnMultiplyValue = 0.35;
                    break;
                case MultiplierOption.Medium9:
                    returnMultiplyValue = 0.30;
                    break;
                case MultiplierOption.Medium10:
                    returnMultiplyValue = 0.26;
                    break;
                case MultiplierOption.Medium11:
                    returnMultiplyValue = 0.23;
                    break;
                case MultiplierOption.Medium12:
                    returnMultiplyValue = 0.21;
                    break;
                // Medium13 to Medium15 and Long11 onward give 0, which makes both weight limits in
                // NioshCalculation 0.
                case MultiplierOption.Medium13:
                    returnMultiplyValue = 0.00;
                    break;
                case MultiplierOption.Medium14:
                    returnMultiplyValue = 0.00;
                    break;
                case MultiplierOption.Medium15:
                    returnMultiplyValue = 0.00;
                    break;
                // The Long run starts lowest of the three, at 0.85, and falls faster. At Long4 it
                // has reached 0.45, the value Short10 only reaches at suffix 10. Its last non-zero
                // value is 0.13 at Long10.
                case MultiplierOption.Long10Th:
                    returnMultiplyValue = 0.85;
                    break;
                case MultiplierOption.LongHalf:
                    returnMultiplyValue = 0.81;
                    break;
                case MultiplierOption.Long1:
                    returnMultiplyValue = 0.75;
                    break;
                case MultiplierOption.Long2:
                    returnMultiplyValue = 0.65;
                    break;
                case MultiplierOption.Long3:
                    returnMultiplyValue = 0.55;
                    break;
                case MultiplierOption.Long4:
                    returnMultiplyValue = 0.45;
                    break;
                case MultiplierOption.Long5:
                    returnMultiplyValue = 0.35;
                    break;
                case MultiplierOption.Long6:
                    returnMultiplyValue = 0.27;
                    break;
                case MultiplierOption.Long7:
                    returnMultiplyValue = 0.22;
                    break;
                case MultiplierOption.Long8:
                    returnMultiplyValue = 0.18;
                    break;
                case MultiplierOption.Long9:
                    returnMultiplyValue = 0.15;
                    break;
                case MultiplierOption.Long10:
                    returnMultiplyValue = 0.13;
                    break;
                case MultiplierOption.Long11:
                    returnMultiplyValue = 0.00;
                    break;
                case MultiplierOption.Long12:
                    returnMultiplyValue = 0.00;
                    break;
                case MultiplierOption.Long13:
                    returnMultiplyValue = 0.00;
                    break;
                case MultiplierOption.Long14:
                    returnMultiplyValue = 0.00;
                    break;
                // Long15 also gives 0, the same as the default.
                case MultiplierOption.Long15:
                    returnMultiplyValue = 0.00;
                    break;
                default:
                    break;
            }

            // A 0 returned here zeroes any product it is multiplied into. There is no exception or
            // separate flag to mark an out-of-range option.
            return returnMultiplyValue;
        }
    }
}
