/*
 * Checks the lifting-equation services against hand-worked numbers: whole English and metric
 * lifts, the frequency cut-offs by duration and height, and the clamping of single multipliers.
 * One shared NioshCalculation, built from an English and a metric service that each take a
 * FrequencyMultiplier, serves the whole-lift tests. The Lift helper also builds inputs for
 * RulesTests.
 */
using Renrilio.LiftRight.Business.Services;
using Renrilio.LiftRight.Core.Dto;
using Xunit;
using static Renrilio.LiftRight.Core.Enums.Coupling;
using static Renrilio.LiftRight.Core.Enums.Duration;

namespace Renrilio.LiftRight.Tests
{
    public class EquationTests
    {
        private static readonly NioshCalculation Calculation =
            new NioshCalculation(new NioshEnglish(new FrequencyMultiplier()), new NioshMetric(new FrequencyMultiplier()));

        /// <summary>
        /// Rotation always runs from 0 to 90 degrees. Rate, duration and coupling default to 2
        /// lifts per minute, short and fair, so Lift(10, 20, 30, 50, 30) matches Phone.WorkedLift.
        /// </summary>
        public static LiftDto Lift(double ho, double hd, double vo, double vd, double weight, double lpm = 2,
            DurationOption duration = DurationOption.Short, CouplingOption coupling = CouplingOption.Fair) => new LiftDto
        {
            HorizontalOrigin = ho, HorizontalDestination = hd, VerticalOrigin = vo, VerticalDestination = vd,
            RotationOrigin = 0, RotationDestination = 90, LiftsPerMinute = lpm, ObjectWeight = weight,
            Duration = new DurationDto { DurationEntry = duration }, Coupling = new CouplingDto { CouplingEntry = coupling }
        };

        [Fact]
        public void EnglishLiftGivesEachMultiplierTheLimitAndTheIndex()
        {
            var r = Calculation.EnglishCalculate(Lift(10, 20, 30, 50, 30));

            // Horizontal 10/10 = 1 and 10/20 = .50, vertical 1 at 30 and .85 at 50, distance .91
            // for 20 inches of travel, rotation 1 at 0 and .71 at 90 degrees.
            Assert.Equal(new[] { 1, .50, 1, .85, .91, 1, .71, .91, 1 },
                new[] { r.HorizontalOrigin, r.HorizontalDestination, r.VerticalOrigin, r.VerticalDestination, r.Distance, r.RotationOrigin, r.RotationDestination, r.Frequency, r.Coupling });
            // The limits are 51 × .91 × .91 = 42.23 and 51 × .50 × .85 × .91 × .71 × .91 = 12.74.
            // The indexes are 30/42.23 = .71 and 30/12.74 = 2.35.
            Assert.Equal("42.23 12.74 .71 2.35", $"{r.WeightOrigin:##.00} {r.WeightDestination:##.00} {r.LiftIndexOrigin:##.00} {r.LiftIndexDestination:##.00}");
        }

        [Fact]
        public void MetricLiftMeasuresTheDistanceBetweenTheLocations()
        {
            var r = Calculation.MetricCalculate(Lift(25, 50, 75, 125, 13.6));

            Assert.Equal(.91, r.Distance);
            // With 23 in place of 51, the same multipliers give 23 × .8281 = 19.05 and 23 × .2499
            // = 5.75.
            Assert.Equal("19.05 5.75", $"{r.WeightOrigin:##.00} {r.WeightDestination:##.00}");
        }

        /// <summary>
        /// Rows give duration, lifts per minute, height in inches and the expected multiplier. At
        /// 20 inches the rate drops to 0 above 12, 10 and 8 for short, medium and long work, and at
        /// 40 inches above 15, 12 and 10. None is always 0.
        /// </summary>
        [Theory]
        [InlineData(DurationOption.Short, 12, 20, .37)]
        [InlineData(DurationOption.Short, 13, 20, 0)]
        [InlineData(DurationOption.Short, 15, 40, .28)]
        [InlineData(DurationOption.Short, .1, 40, 1)]
        [InlineData(DurationOption.Short, .5, 40, .97)]
        [InlineData(DurationOption.Medium, 10, 20, .26)]
        [InlineData(DurationOption.Medium, 2.5, 40, .84)]
        [InlineData(DurationOption.Medium, 11, 20, 0)]
        [InlineData(DurationOption.Medium, 12, 40, .21)]
        [InlineData(DurationOption.Medium, 13, 40, 0)]
        [InlineData(DurationOption.Long, 8, 20, .18)]
        [InlineData(DurationOption.Long, 9, 20, 0)]
        [InlineData(DurationOption.Long, 10, 40, .13)]
        [InlineData(DurationOption.Long, 11, 40, 0)]
        [InlineData(DurationOption.None, 2, 40, 0)]
        [InlineData(DurationOption.Short, 16, 40, 0)]
        public void FrequencyCutOffsFollowDurationAndHeight(DurationOption duration, double lpm, double vertical, double expected)
        {
            Assert.Equal(expected, new NioshEnglish(new FrequencyMultiplier()).FrequencyMeasurement(lpm, duration, vertical));
            // Height × 2.5 gives 50 and 100 cm, so every row must hold in both unit systems with
            // the same value.
            Assert.Equal(expected, new NioshMetric(new FrequencyMultiplier()).FrequencyMeasurement(lpm, duration, vertical * 2.5));
        }

        [Fact]
        public void MultipliersClampOutsideTheirRanges()
        {
            var english = new NioshEnglish(new FrequencyMultiplier());
            var metric = new NioshMetric(new FrequencyMultiplier());
            // Past 25, 70 and 135 the horizontal, vertical and rotation multipliers drop to 0, as
            // does a 71 inch distance. A 10 inch distance gives 1. Fair coupling gives .95 below
            // 30 inches but 1 at 30, where poor gives .9.
            Assert.Equal(new double[] { 0, 0, 0, 1, 0, .95, 1, .9 },
                new[] { english.HorizontalMeasurement(26), english.VerticalMeasurement(71), english.RotationMeasurement(136), english.DistanceMeasurement(10),
                    english.DistanceMeasurement(71), english.CouplingMeasurement(CouplingOption.Fair, 29), english.CouplingMeasurement(CouplingOption.Fair, 30), english.CouplingMeasurement(CouplingOption.Poor, 30) });
            // The metric edges are 64 cm horizontal and 176 cm vertical or distance. A 25 cm
            // distance gives 1, and fair coupling at 74 cm gives .95.
            Assert.Equal(new double[] { 0, 0, 1, 0, .95 },
                new[] { metric.HorizontalMeasurement(64), metric.VerticalMeasurement(176), metric.DistanceMeasurement(25), metric.DistanceMeasurement(176), metric.CouplingMeasurement(CouplingOption.Fair, 74) });
        }
    }
}
