/*
 * Computes the same lift multipliers as the inch-based version, but in centimetres and kilograms,
 * with cut-offs scaled to match. Horizontal and vertical results are returned unrounded, while
 * distance and rotation are rounded to two decimals by formatting and reparsing under the current
 * culture. FrequencyMeasurement selects a MultiplierOption from rate and duration and asks the
 * injected FrequencyMultiplier for its value. The parameterless constructor leaves that field
 * unset, so calls that reach the lookup need the other constructor.
 */
using System;
using Renrilio.LiftRight.Business.Interfaces;
using static Renrilio.LiftRight.Core.Enums.Coupling;
using static Renrilio.LiftRight.Core.Enums.Duration;
using static Renrilio.LiftRight.Core.Enums.Multiplier;

namespace Renrilio.LiftRight.Business.Services
{
    public class NioshMetric : INioshMetric
    {
        private readonly FrequencyMultiplier _frequencyMultiplier;

        public NioshMetric(FrequencyMultiplier frequencyMultiplier)
        {
            _frequencyMultiplier = frequencyMultiplier;
        }

        public NioshMetric()
        {
        }

        public double HorizontalMeasurement(double horizontalLocation)
        {
            if (horizontalLocation <= 25.0) return 1;
            if (horizontalLocation > 63) return 0;

            // Example: 50 cm gives exactly 0.5. At the 63 limit it gives about 0.397, with no
            // rounding applied.
            return 25.0 / horizontalLocation;
        }

        public double VerticalMeasurement(double verticalLocation)
        {
            if (verticalLocation > 175) return 0;

            // There is no lower cut-off. Example: 175 gives 1 − 0.003 × 100 = 0.7, and 75 gives 1.
            return 1d - .003d * Math.Abs(verticalLocation - 75);
        }

        public double VerticalDistance(double verticalOrigin, double verticalDestination)
        {
            // The absolute difference makes the order of the two heights irrelevant.
            return Math.Abs(verticalDestination - verticalOrigin);
        }

        public double DistanceMeasurement(double distance)
        {
            if (distance <= 25.0) return 1;
            if (distance > 175) return 0;

            // Example: 45 gives 0.82 + 0.1 = 0.92, and 175 gives 0.8457, rounded to 0.85.
            return Convert.ToDouble((.82 + 4.5 / distance).ToString("##.00"));
        }

        public double RotationMeasurement(double rotationAngle)
        {
            if (rotationAngle > 135) return 0;

            // Example: 90 degrees gives 0.712, rounded to 0.71.
            return Convert.ToDouble((1 - .0032d * rotationAngle).ToString("##.00"));
        }


        /// <summary>
        /// Rates of 1 or more are rounded down to a whole number, such as 2.5 to "Short" + "2", to
        /// name the multiplier; Enum.Parse is used rather than the English version's fallback.
        /// </summary>
        public double FrequencyMeasurement(double frequency, DurationOption durationOption, double verticalMeasurement)
        {
            // Rates above 15 yield 0 for every duration.
            if (frequency > 15) return 0;

            switch (durationOption)
            {
                //under 1 hour
                case DurationOption.Short:
                    // For short durations, a value below 75 makes rates from 13 to 15 give 0.
                    if (verticalMeasurement < 75 && frequency >= 13) return 0;

                    // Enum.Parse throws ArgumentException when the built name, such as "Short"
                    // plus the floored rate, is not a MultiplierOption member.
                    return _frequencyMultiplier.MultiplierDetermine(frequency <= .2
                      ? MultiplierOption.Short10Th
                      : frequency < 1
                        ? MultiplierOption.ShortHalf
                        : (MultiplierOption)Enum.Parse(typeof(MultiplierOption), durationOption.ToString() + Math.Floor(frequency)));
                //1 to 2 hours
                case DurationOption.Medium:
                    {
                        // Medium durations cap at rates below 13, or below 11 when the value is
                        // under 75.
                        if (frequency >= 13) return 0;
                        if (verticalMeasurement < 75 && frequency >= 11) return 0;

                        return _frequencyMultiplier.MultiplierDetermine(frequency <= .2
                          ? MultiplierOption.Medium10Th
                          : frequency < 1
                            ? MultiplierOption.MediumHalf
                            : (MultiplierOption)Enum.Parse(typeof(MultiplierOption), durationOption.ToString() + Math.Floor(frequency)));
                    }
                //2 to 8 hours
                case DurationOption.Long:
                    {
                        // Long durations cap at rates below 11, or below 9 when the value is under
                        // 75.
                        if (frequency >= 11) return 0;
                        if (verticalMeasurement < 75 && frequency >= 9) return 0;

                        return _frequencyMultiplier.MultiplierDetermine(frequency <= .2
                          ? MultiplierOption.Long10Th
                          : frequency < 1
                            ? MultiplierOption.LongHalf
                            : (MultiplierOption)Enum.Parse(typeof(MultiplierOption), durationOption.ToString() + Math.Floor(frequency)));
                    }
                // Any other duration gives 0 without using the lookup.
                default:
                    return 0;
            }

        }

        /// <summary>
        /// Fair coupling gives 0.95 below 75 and 1 at or above it. Poor coupling is always 0.90,
        /// and Good or any unlisted option is 1.
        /// </summary>
        public double CouplingMeasurement(CouplingOption coupling, double verticalMeasurement)
        {
            if (verticalMeasurement < 75)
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
