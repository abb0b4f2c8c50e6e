/*
 * Turns a LiftDto into a LiftResultsDto using either the English or the Metric factor helper, both
 * injected. Each method asks its helper for one factor per input: horizontal, vertical and
 * rotation at origin and destination, plus distance, frequency and coupling for the whole lift. It
 * multiplies the factors by a load constant to get a weight limit at each end, then divides the
 * object weight by each limit to get the lift index. The two methods differ only in the helper and
 * the constant, so a change to one must be copied to the other.
 */
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Core.Dto;

namespace Renrilio.LiftRight.Business.Services
{
    public class NioshCalculation : INioshCalculation
    {
        private readonly INioshEnglish _nioshEnglish;
        private readonly INioshMetric _nioshMetric;

        public NioshCalculation(INioshEnglish nioshEnglish, INioshMetric nioshMetric)
        {
            _nioshEnglish = nioshEnglish;
            _nioshMetric = nioshMetric;
        }

        public LiftResultsDto EnglishCalculate(LiftDto inputs)
        {
            // Distance, Frequency and Coupling are computed once and used at both ends. Frequency
            // and Coupling use the origin vertical height only, never the destination height.
            var results = new LiftResultsDto
            {
                HorizontalOrigin = _nioshEnglish.HorizontalMeasurement(inputs.HorizontalOrigin),
                HorizontalDestination = _nioshEnglish.HorizontalMeasurement(inputs.HorizontalDestination),
                VerticalOrigin = _nioshEnglish.VerticalMeasurement(inputs.VerticalOrigin),
                VerticalDestination = _nioshEnglish.VerticalMeasurement(inputs.VerticalDestination),
                Distance = _nioshEnglish.DistanceMeasurement(
                    _nioshEnglish.VerticalDistance(inputs.VerticalOrigin, inputs.VerticalDestination)),
                RotationOrigin = _nioshEnglish.RotationMeasurement(inputs.RotationOrigin),
                RotationDestination = _nioshEnglish.RotationMeasurement(inputs.RotationDestination),
                Frequency = _nioshEnglish.FrequencyMeasurement(inputs.LiftsPerMinute, inputs.Duration.DurationEntry,
                    inputs.VerticalOrigin),
                Coupling = _nioshEnglish.CouplingMeasurement(inputs.Coupling.CouplingEntry, inputs.VerticalOrigin)
            };
            // The weight limit is 51 times seven factors. If every factor is 1.0, the limit is 51,
            // and a 25.5 object weight then gives an index of 0.5. Any factor of 0 makes the limit
            // 0.
            results.WeightOrigin = 51 * results.HorizontalOrigin * results.VerticalOrigin * results.Distance *
                                   results.RotationOrigin * results.Frequency * results.Coupling;
            results.WeightDestination = 51 * results.HorizontalDestination * results.VerticalDestination *
                                        results.Distance * results.RotationDestination * results.Frequency *
                                        results.Coupling;

            // The division runs only for a positive limit. With a limit of 0 the index keeps the
            // value it had when the DTO was created, and no division by zero happens.
            if (results.WeightOrigin > 0)
            {
                results.LiftIndexOrigin = inputs.ObjectWeight / results.WeightOrigin;
            }
            if (results.WeightDestination > 0)
            {
                results.LiftIndexDestination = inputs.ObjectWeight / results.WeightDestination;
            }

            return results;
        }

        public LiftResultsDto MetricCalculate(LiftDto inputs)
        {
            var results = new LiftResultsDto
            {
                HorizontalOrigin = _nioshMetric.HorizontalMeasurement(inputs.HorizontalOrigin),
                HorizontalDestination = _nioshMetric.HorizontalMeasurement(inputs.HorizontalDestination),
                VerticalOrigin = _nioshMetric.VerticalMeasurement(inputs.VerticalOrigin),
                VerticalDestination = _nioshMetric.VerticalMeasurement(inputs.VerticalDestination),
                Distance = _nioshMetric.DistanceMeasurement(
                    _nioshMetric.VerticalDistance(inputs.VerticalOrigin, inputs.VerticalDestination)),
                RotationOrigin = _nioshMetric.RotationMeasurement(inputs.RotationOrigin),
                RotationDestination = _nioshMetric.RotationMeasurement(inputs.RotationDestination),
                Frequency = _nioshMetric.FrequencyMeasurement(inputs.LiftsPerMinute, inputs.Duration.DurationEntry,
                    inputs.VerticalOrigin),
                Coupling = _nioshMetric.CouplingMeasurement(inputs.Coupling.CouplingEntry, inputs.VerticalOrigin)
            };
            // The same product as the English method, but with 23 as the constant. If every factor
            // is 1.0, the limit is 23, and an 11.5 object weight gives an index of 0.5.
            results.WeightOrigin = 23 * results.HorizontalOrigin * results.VerticalOrigin * results.Distance *
                                   results.RotationOrigin * results.Frequency * results.Coupling;
            results.WeightDestination = 23 * results.HorizontalDestination * results.VerticalDestination *
                                        results.Distance * results.RotationDestination * results.Frequency *
                                        results.Coupling;

            if (results.WeightOrigin > 0)
            {
                results.LiftIndexOrigin = inputs.ObjectWeight / results.WeightOrigin;
            }
            if (results.WeightDestination > 0)
            {
                results.LiftIndexDestination = inputs.ObjectWeight / results.WeightDestination;
            }

            return results;
        }
    }
}
