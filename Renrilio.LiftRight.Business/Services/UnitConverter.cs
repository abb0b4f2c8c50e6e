/*
 * Converts a lift between inch/pound and centimetre/kilogram units by building a new LiftDto and
 * leaving the passed one untouched. Only the two horizontal positions, the two vertical positions
 * and the object weight are copied across. Rotations, lifts per minute and any other properties
 * keep whatever defaults LiftDto gives them.
 */
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Core.Dto;

namespace Renrilio.LiftRight.Business.Services
{
    public class UnitConverter : IUnitConverter
    {
        /// <summary>
        /// A null argument throws NullReferenceException when its properties are read.
        /// </summary>
        public LiftDto ConvertEnglishToMetric(LiftDto passedLiftItem)
        {
            return new LiftDto
            {
                HorizontalOrigin = InchesToCentimeters(passedLiftItem.HorizontalOrigin),
                HorizontalDestination = InchesToCentimeters(passedLiftItem.HorizontalDestination),
                VerticalOrigin = InchesToCentimeters(passedLiftItem.VerticalOrigin),
                VerticalDestination = InchesToCentimeters(passedLiftItem.VerticalDestination),
                ObjectWeight = PoundsToKilograms(passedLiftItem.ObjectWeight)
            };
        }

        public LiftDto ConvertMetricToEnglish(LiftDto passedLiftItem)
        {
            return new LiftDto
            {
                HorizontalOrigin = CentimetersToInches(passedLiftItem.HorizontalOrigin),
                HorizontalDestination = CentimetersToInches(passedLiftItem.HorizontalDestination),
                VerticalOrigin = CentimetersToInches(passedLiftItem.VerticalOrigin),
                VerticalDestination = CentimetersToInches(passedLiftItem.VerticalDestination),
                ObjectWeight = KilogramsToPounds(passedLiftItem.ObjectWeight)
            };
        }

        private double InchesToCentimeters(double englishValue)
        {
            // NaN is returned as it is. The multiplication would also give NaN, so this only ends
            // the method early.
            if (double.IsNaN(englishValue)) return englishValue;
            // Example: 10 inches gives 25.4 centimetres.
            double inches = englishValue * 2.54;
            return inches;
        }

        private double PoundsToKilograms(double englishValue)
        {
            if (double.IsNaN(englishValue)) return englishValue;
            // Uses 0.45359237 kg per pound, the exact international definition, so 10 lb gives
            // 4.5359237 kg.
            return englishValue * 0.45359237;
        }

        private double CentimetersToInches(double metricValue)
        {
            if (double.IsNaN(metricValue)) return metricValue;
            // Dividing by the same factor means a round trip returns the original value up to
            // floating-point rounding.
            return metricValue / 2.54;
        }

        private double KilogramsToPounds(double metricValue)
        {
            if (double.IsNaN(metricValue)) return metricValue;
            // Example: 4.5359237 kg gives back 10 lb.
            return metricValue / 0.45359237;
        }
    }
}
