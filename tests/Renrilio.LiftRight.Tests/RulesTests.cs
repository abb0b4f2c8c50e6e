/*
 * Tests the input rules without a device: the entry validator, the limitations validator under
 * English and metric preferences, the weight check, and unit conversion both ways. An empty
 * message from a validator means nothing to report. Lifts come from EquationTests.Lift, with
 * origin and destination made equal so that one value tests each limit.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Renrilio.LiftRight.Business.Rules;
using Renrilio.LiftRight.Business.Services;
using Renrilio.LiftRight.Core.Constants;
using Renrilio.LiftRight.Core.Dto;
using Renrilio.LiftRight.Core.Interfaces;
using Renrilio.LiftRight.Core.Resources;
using Xunit;
using static Renrilio.LiftRight.Core.Enums.Duration;

namespace Renrilio.LiftRight.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// Preferences in which only the metric flag is settable and read back. Every other member
        /// returns a fixed value or ignores its input.
        /// </summary>
        private class Units : ISavedPreferences
        {
            public bool Metric;
            public bool GetMetricUnitPreferenceValue() => Metric;
            public void SetMetricUnitPreferenceValue(bool value) => Metric = value;
            public bool GetPhotoSavePreferenceValue() => false;
            public void SetPhotoSavePreferenceValue(bool value) { }
            public bool GetEulaAcceptedPreferenceValue() => false;
            public void SetEulaAcceptedPreferenceValue(bool value) { }
            public string GetCrashlyticsUserIdPreferenceValue() => "";
            public void SetCrashlyticsUserIdPreferenceValue(string value) { }
            public string GetOriginalAppVersionPreferenceValue() => "";
            public void SetOriginalAppVersionPreferenceValue(string value) { }
            public string GetOriginalOsVersionPreferenceValue() => "";
            public void SetOriginalOsVersionPreferenceValue(string value) { }
            public bool GetHasMappedLegacyPreferencesValue() => false;
            public void SetHasMappedLegacyPreferencesValue(bool value) { }
            public bool GetHasDisplayedIOSDatabaseMessage() => false;
            public void SetHasDisplayedIOSDatabaseMessagePreferenceValue(bool value) { }
        }

        /// <summary>
        /// Builds all ten named entries with the value "1" and puts the given value only under the
        /// matching key.
        /// </summary>
        private static Collection<KeyValuePair<string, string>> Entries(string key, string value)
        {
            var entries = new Collection<KeyValuePair<string, string>>();
            foreach (var name in new[] { EntryNameConstants.HorizontalOrigin, EntryNameConstants.HorizontalDestination, EntryNameConstants.VerticalOrigin,
                EntryNameConstants.VerticalDestination, EntryNameConstants.RotationOrigin, EntryNameConstants.RotationDestination,
                EntryNameConstants.LiftsPerMinute, EntryNameConstants.ObjectWeight, EntryNameConstants.Duration, EntryNameConstants.Coupling })
                entries.Add(new KeyValuePair<string, string>(name, name == key ? value : "1"));
            return entries;
        }

        [Fact]
        public void EntryValidatorNamesTheFirstMissingOrNonNumericEntry()
        {
            // With every entry set to "1", nothing is reported.
            Assert.Equal("", new EntryValidator().AreEntriesValid(Entries("", "")));
            Assert.Equal(SystemMessages.VerticalOriginMissing, new EntryValidator().AreEntriesValid(Entries(EntryNameConstants.VerticalOrigin, "")));
            Assert.Equal(SystemMessages.ObjectWeightNonNumeric, new EntryValidator().AreEntriesValid(Entries(EntryNameConstants.ObjectWeight, "ten")));
            Assert.Equal(SystemMessages.DurationNotSelected, new EntryValidator().AreEntriesValid(Entries(EntryNameConstants.Duration, "")));
            Assert.Equal(SystemMessages.CouplingNotSelected, new EntryValidator().AreEntriesValid(Entries(EntryNameConstants.Coupling, "")));
        }

        /// <summary>
        /// Rows give units, horizontal, vertical, rotation, rate, duration and the expected
        /// resource name. English warnings start past 25 and 70 inches and 135 degrees. Rate caps
        /// depend on height: below 30 inches short, medium and long cap at 12, 10 and 8, and at 40
        /// inches at 15, 12 and 10. None has no cap. Metric edges are 63, 175 and a 75 cm height
        /// split.
        /// </summary>
        [Theory]
        [InlineData(false, 26, 30, 0, 2, DurationOption.Short, "HorizontalLimitWarning")]
        [InlineData(false, 25, 71, 0, 2, DurationOption.Short, "VerticalLimitWarning")]
        [InlineData(false, 10, 30, 140, 2, DurationOption.Short, "RotationLimitWarning")]
        [InlineData(false, 10, 20, 0, 13, DurationOption.Short, "LiftsPerMinuteGreaterThanTwelveLimitWarning")]
        [InlineData(false, 10, 20, 0, 11, DurationOption.Medium, "LiftsPerMinuteGreaterThanTenLimitWarning")]
        [InlineData(false, 10, 40, 0, 11, DurationOption.Medium, "")]
        [InlineData(false, 10, 20, 0, 9, DurationOption.Long, "LiftsPerMinuteGreaterThanEightLimitWarning")]
        [InlineData(false, 10, 40, 0, 16, DurationOption.Short, "LiftsPerMinuteGreaterThanFifteenLimitWarning")]
        [InlineData(false, 10, 40, 0, 13, DurationOption.Medium, "LiftsPerMinuteGreaterThanTwelveLimitWarning")]
        [InlineData(false, 10, 40, 0, 11, DurationOption.Long, "LiftsPerMinuteGreaterThanTenLimitWarning")]
        [InlineData(false, 10, 40, 0, 30, DurationOption.None, "")]
        [InlineData(true, 63, 175, 0, 2, DurationOption.Short, "")]
        [InlineData(true, 64, 100, 0, 2, DurationOption.Short, "HorizontalLimitWarning")]
        [InlineData(true, 50, 176, 0, 2, DurationOption.Short, "VerticalLimitWarning")]
        [InlineData(true, 50, 74, 0, 11, DurationOption.Medium, "LiftsPerMinuteGreaterThanTenLimitWarning")]
        [InlineData(true, 50, 75, 0, 11, DurationOption.Medium, "")]
        [InlineData(true, 50, 75, 0, 16, DurationOption.Short, "LiftsPerMinuteGreaterThanFifteenLimitWarning")]
        public void LimitationsValidatorWarnsPastEachLimit(bool metric, double horizontal, double vertical, double rotation, double lpm, DurationOption duration, string message)
        {
            var lift = EquationTests.Lift(horizontal, horizontal, vertical, vertical, 10, lpm, duration);
            lift.RotationOrigin = lift.RotationDestination = rotation;
            // An empty name stands for no warning. Other names are looked up in the resources.
            var expected = message == "" ? "" : SystemMessages.ResourceManager.GetString(message);
            Assert.Equal(expected, new LimitationsValidator(new Units { Metric = metric }).GetWarningMessage(lift));
        }

        [Fact]
        public void LimitationsValidatorTakesAMissingDurationAsNoRateLimit()
        {
            var lift = EquationTests.Lift(10, 10, 20, 20, 10, 30);
            // The validator treats a null duration as None, with no rate cap for 30 lifts per
            // minute.
            lift.Duration = null;
            Assert.Equal("", new LimitationsValidator(new Units()).GetWarningMessage(lift));
            // The validator also writes that None duration back into the lift.
            Assert.Equal(DurationOption.None, lift.Duration.DurationEntry);
        }

        [Fact]
        public void LiftValidatorRefusesAZeroWeight()
        {
            Assert.True(new LiftValidator().IsItValid(EquationTests.Lift(10, 10, 20, 20, 10)));
            // Weight 0 is the only change between the two lifts.
            Assert.False(new LiftValidator().IsItValid(EquationTests.Lift(10, 10, 20, 20, 0)));
        }

        [Fact]
        public void UnitConverterConvertsDistancesAndWeightBothWays()
        {
            var converter = new UnitConverter();
            var metric = converter.ConvertEnglishToMetric(EquationTests.Lift(10, 20, 30, 50, 10));
            // Inches become centimetres at 2.54 each and 10 lb becomes 4.5359237 kg. The
            // comparison allows floating error.
            Assert.Equal(new[] { 25.4, 50.8, 76.2, 127, 4.5359237 }, new[] { metric.HorizontalOrigin, metric.HorizontalDestination, metric.VerticalOrigin, metric.VerticalDestination, metric.ObjectWeight }, new Tolerance());
            var english = converter.ConvertMetricToEnglish(metric);
            // Converting back restores the English inputs within the same tolerance.
            Assert.Equal(new[] { 10, 20, 30, 50, 10d }, new[] { english.HorizontalOrigin, english.HorizontalDestination, english.VerticalOrigin, english.VerticalDestination, english.ObjectWeight }, new Tolerance());
        }

        /// <summary>
        /// GetHashCode returns the same value for all numbers, so near-equal values never disagree
        /// by hash and only Equals decides.
        /// </summary>
        private class Tolerance : IEqualityComparer<double>
        {
            public bool Equals(double x, double y) => System.Math.Abs(x - y) < 1e-9;
            public int GetHashCode(double obj) => 0;
        }
    }
}
