/*
 * Turns lift measurements in inches, degrees and lifts per minute into multipliers, each generally
 * between 0 and 1. Each method returns 0 once its input passes a cut-off. Most results are rounded
 * to two decimals by formatting with "##.00" and parsing back under the current culture.
 * FrequencyMeasurement looks up its value through the injected FrequencyMultiplier using a
 * MultiplierOption chosen from rate and duration. The parameterless constructor leaves that field
 * unset, so calls that reach the lookup need the other constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Renrilio.LiftRight.Business.Interfaces;
using static Renrilio.LiftRight.Core.Enums.Coupling;
using static Renrilio.LiftRight.Core.Enums.Duration;
using static Renrilio.LiftRight.Core.Enums.Multiplier;

namespace Renrilio.LiftRight.Business.Services
{
    public class NioshEnglish : INioshEnglish
    {
        private readonly FrequencyMultiplier _frequencyMultiplier;

        public NioshEnglish(FrequencyMultiplier frequencyMultiplier)
        {
            _frequencyMultiplier = frequencyMultiplier;
        }

        [ExcludeFromCodeCoverage]
        public NioshEnglish()
        {
        }

        public double HorizontalMeasurement(double horizontalLocation)
        {
            if (horizontalLocation <= 10) return 1;
            if (horizontalLocation > 25) return 0;

            // Example: a distance of 15 gives 10/15 = 0.6667, which formats as ".67" and parses
            // back to 0.67. Inputs between 10 and 25 give 1.00 down to 0.40.
            return Convert.ToDouble((10d / horizontalLocation).ToString("##.00"));
        }

        public double VerticalMeasurement(double verticalLocation)
        {
            if (verticalLocation > 70) return 0;

            // There is no lower cut-off. Example: 50 gives 1 − 0.0075 × 20 = 0.85, and the result
            // falls away on either side of 30.
            return Convert.ToDouble((1d - .0075d * Math.Abs(verticalLocation - 30)).ToString("##.00"));
        }

        public double VerticalDistance(double verticalOrigin, double verticalDestination)
        {
            // Taking the absolute value makes the order of origin and destination irrelevant.
            return Math.Abs(verticalDestination - verticalOrigin);
        }

        public double DistanceMeasurement(double distance)
        {
            if (distance <= 10) return 1;
            if (distance > 70) return 0;

            // Example: 20 gives 0.82 + 0.09 = 0.91, and 70 gives 0.8457, rounded to 0.85.
            return Convert.ToDouble((.82 + 1.8 / distance).ToString("##.00"));
        }

        public double RotationMeasurement(double rotationAngle)
        {
            if (rotationAngle > 135) return 0;

            // Example: 90 degrees gives 1 − 0.288 = 0.712, rounded to 0.71. At the 135 limit it
            // gives 0.57.
            return Convert.ToDouble((1 - .0032 * rotationAngle).ToString("##.00"));
        }


        /// <summary>
        /// Frequency is lifts per minute; values of 1 or more are rounded down to a whole number to
        /// build an enum name such as "Short" + "5", so 5.5 lifts per minute uses the row for 5.
        /// </summary>
        public double FrequencyMeasurement(double frequency, DurationOption duration, double verticalMeasurement)
        {
            // Rates above 15 yield 0 whatever the duration.
            if (frequency > 15) return 0;

            switch (duration)
            {
                //under 1 hour
                case DurationOption.Short:
                    // For short durations, a value below 30 lowers the cap, so rates of 13 to 15
                    // give 0.
                    if (verticalMeasurement < 30 && frequency >= 13) return 0;

                    // Rates up to 0.2 use the tenth row and rates below 1 use the half row. If the
                    // built name is not an enum member, TryParse fails and
                    // default(MultiplierOption) is looked up instead.
                    return _frequencyMultiplier.MultiplierDetermine(frequency <= .2
                      ? MultiplierOption.Short10Th
                      : frequency < 1
                        ? MultiplierOption.ShortHalf
                        : Enum.TryParse(duration.ToString() + Math.Floor(frequency), out MultiplierOption result)
                        ? result
                        : default(MultiplierOption));
                //1 to 2 hours
                case DurationOption.Medium:
                    // Medium durations cap at rates below 13, or below 11 when the value is under
                    // 30.
                    if (frequency >= 13) return 0;
                    if (verticalMeasurement < 30 && frequency >= 11) return 0;

                    return _frequencyMultiplier.MultiplierDetermine(frequency <= .2
                      ? MultiplierOption.Medium10Th
                      : frequency < 1
                        ? MultiplierOption.MediumHalf
                        : Enum.TryParse(duration.ToString() + Math.Floor(frequency), out MultiplierOption resultTwo)
                        ? resultTwo
                        : default(MultiplierOption));
                //2 to 8 hours
                case DurationOption.Long:
                    // Long durations cap at rates below 11, or below 9 when the value is under 30.
                    if (frequency >= 11) return 0;
                    if (verticalMeasurement < 30 && frequency >= 9) return 0;

                    return _frequencyMultiplier.MultiplierDetermine(frequency <= .2
                      ? MultiplierOption.Long10Th
                      : frequency < 1
                        ? MultiplierOption.LongHalf
                        : Enum.TryParse(duration.ToString() + Math.Floor(frequency), out MultiplierOption resultThree)
                        ? resultThree
                        : default(MultiplierOption));
                // Any other duration value gives 0 without touching the lookup.
                default:
                    return 0;
            }

        }

        /// <summary>
        /// Fair coupling gives 0.95 below 30 and 1 at or above it. Poor coupling is 0.90 in both
        /// cases, and Good or any unlisted option is 1.
        /// </summary>
        public double CouplingMeasurement(CouplingOption coupling, double verticalMeasurement)
        {
            if (verticalMeasurement < 30)
            {
                switch (coupling)
                {
                    case CouplingOption.Good:
                        return 1;
                    case CouplingOption.Fair:
                        return .95;
                    case CouplingOption.Poor:
                        return .90;
                    default:
                        return 1;
                }

            }

            switch (coupling)
            {
                case CouplingOption.Good:
                    return 1;
                case CouplingOption.Fair:
                    return 1;
                case CouplingOption.Poor:
                    return .90;
                default:
                    return 1;
            }
        }
    }
}
