/*
 * Adds failures carrying warning messages when a lift DTO's values go past fixed limits on
 * rotation, horizontal and vertical position, and lifts per minute. The constructor registers a
 * single FluentValidation custom rule. Each run checks rotation first, then reads the saved unit
 * preference and applies either the metric or the English limit set. The lifts-per-minute limit
 * depends on the duration and on whether the vertical origin falls below a height cut-off.
 * GetWarningMessage is the entry point and passes the lift to the base class's Warning.
 */
using Renrilio.LiftRight.Business.Interfaces.Rules;
using Renrilio.LiftRight.Core.Dto;
using Renrilio.LiftRight.Core.Interfaces;
using Renrilio.LiftRight.Core.Resources;
using FluentValidation;
using System;

namespace Renrilio.LiftRight.Business.Rules
{
    public class LimitationsValidator : AbstractBusinessValidator<LiftDto>, ILimitationsValidator
    {
        /// <summary>
        /// Read inside the rule on every run, not at construction, so a change to the unit
        /// preference affects the next validation.
        /// </summary>
        readonly ISavedPreferences _savedPreferences;

        public LimitationsValidator(ISavedPreferences savedPreferences)
        {
            _savedPreferences = savedPreferences;
            // Registering the rule here means every instance carries it before its first
            // GetWarningMessage call.
            SetupRulesForWarnings();
        }

        /// <summary>
        /// Adds the warning rule to the validator; the constructor calls it once.
        /// </summary>
        void SetupRulesForWarnings()
        {
            // RuleFor(x => x) targets the whole lift, so one custom block can compare several
            // fields and add any number of failures.
            RuleFor(x => x).Custom((lift, context) =>
            {
                // Checked before the unit branch, with the same 135 limit in both unit systems.
                // The comparisons are strict, so exactly 135 adds nothing.
                if (lift.RotationOrigin > 135d || lift.RotationDestination > 135d)
                {
                    context.AddFailure(SystemMessages.RotationLimitWarning);
                }

                // Only one of the two limit sets runs for each validation.
                if (_savedPreferences.GetMetricUnitPreferenceValue())
                    SetRulesForMetric(context, lift);
                else
                    SetRulesForEnglish(context, lift);
            });
        }

        void SetRulesForEnglish(FluentValidation.Validators.CustomContext context, LiftDto lift)
        {
            // Either end of the lift beyond the limit adds one horizontal warning, not one per
            // end.
            if (lift.HorizontalOrigin > 25d || lift.HorizontalDestination > 25d)
            {
                context.AddFailure(SystemMessages.HorizontalLimitWarning);
            }

            if (lift.VerticalOrigin > 70d || lift.VerticalDestination > 70d)
            {
                context.AddFailure(SystemMessages.VerticalLimitWarning);
            }

            // A missing duration is filled in as None on the passed lift itself, so the
            // caller's object changes and no rate limit applies.
            if (lift.Duration == null) lift.Duration = new DurationDto { DurationEntry = Core.Enums.Duration.DurationOption.None };
            // The height cut-off looks only at the vertical origin. Example: origin 20, Medium, 11
            // lifts per minute exceeds 10 and warns. Origin 40 with the same values stays under 12
            // and adds nothing.
            if (lift.VerticalOrigin < 30d)
                switch (lift.Duration.DurationEntry)
                {
                    case Core.Enums.Duration.DurationOption.None:
                        break;
                    case Core.Enums.Duration.DurationOption.Short:
                        // Each case adds at most one failure, and the inner break leaves the
                        // switch.
                        if (lift.LiftsPerMinute > 12d) { context.AddFailure(SystemMessages.LiftsPerMinuteGreaterThanTwelveLimitWarning); break; }
                        break;
                    case Core.Enums.Duration.DurationOption.Medium:
                        if (lift.LiftsPerMinute > 10d) { context.AddFailure(SystemMessages.LiftsPerMinuteGreaterThanTenLimitWarning); break; }
                        break;
                    case Core.Enums.Duration.DurationOption.Long:
                        if (lift.LiftsPerMinute > 8d) { context.AddFailure(SystemMessages.LiftsPerMinuteGreaterThanEightLimitWarning); break; }
                        break;
                    // Any DurationOption value outside the four handled ones throws instead of
                    // adding a failure.
                    default:
                        throw new ArgumentNullException();
                }
            else
            {
                // At or above the cut-off, each duration allows a higher rate: 15, 12 and 10 in
                // place of 12, 10 and 8.
                switch (lift.Duration.DurationEntry)
                {
                    case Core.Enums.Duration.DurationOption.Short:
                        if (lift.LiftsPerMinute > 15d) { context.AddFailure(SystemMessages.LiftsPerMinuteGreaterThanFifteenLimitWarning); break; }
                        break;
                    case Core.Enums.Duration.DurationOption.Medium:
                        if (lift.LiftsPerMinute > 12d) { context.AddFailure(SystemMessages.LiftsPerMinuteGreaterThanTwelveLimitWarning); break; }
                        break;
                    case Core.Enums.Duration.DurationOption.Long:
                        if (lift.LiftsPerMinute > 10d) { context.AddFailure(SystemMessages.LiftsPerMinuteGreaterThanTenLimitWarning); break; }
                        break;
                    default:
                        throw new ArgumentNullException();
                    // None sets no rate limit at either height.
                    case Core.Enums.Duration.DurationOption.None:
                        break;
                }
            }
        }

        /// <summary>
        /// Follows the same flow as SetRulesForEnglish, with reach limits of 63 and 175 and a
        /// height cut-off of 75. The per-duration rate limits are identical.
        /// </summary>
        void SetRulesForMetric(FluentValidation.Validators.CustomContext context, LiftDto lift)
        {
            if (lift.HorizontalOrigin > 63d || lift.HorizontalDestination > 63d)
            {
                context.AddFailure(SystemMessages.HorizontalLimitWarning);
            }

            if (lift.VerticalOrigin > 175d || lift.VerticalDestination > 175d)
            {
                context.AddFailure(SystemMessages.VerticalLimitWarning);
            }

            // As in the English path, a null duration is replaced on the caller's object with
            // None.
            if (lift.Duration == null) lift.Duration = new DurationDto { DurationEntry = Core.Enums.Duration.DurationOption.None };
            if (lift.VerticalOrigin < 75d)
                switch (lift.Duration.DurationEntry)
                {
                    case Core.Enums.Duration.DurationOption.None:
                        break;
                    case Core.Enums.Duration.DurationOption.Short:
                        if (lift.LiftsPerMinute > 12d) { context.AddFailure(SystemMessages.LiftsPerMinuteGreaterThanTwelveLimitWarning); break; }
                        break;
                    case Core.Enums.Duration.DurationOption.Medium:
                        if (lift.LiftsPerMinute > 10d) { context.AddFailure(SystemMessages.LiftsPerMinuteGreaterThanTenLimitWarning); break; }
                        break;
                    case Core.Enums.Duration.DurationOption.Long:
                        if (lift.LiftsPerMinute > 8d) { context.AddFailure(SystemMessages.LiftsPerMinuteGreaterThanEightLimitWarning); break; }
                        break;
                    default:
                        throw new ArgumentNullException();
                }
            else
            {
                switch (lift.Duration.DurationEntry)
                {
                    case Core.Enums.Duration.DurationOption.Short:
                        if (lift.LiftsPerMinute > 15d) { context.AddFailure(SystemMessages.LiftsPerMinuteGreaterThanFifteenLimitWarning); break; }
                        break;
                    case Core.Enums.Duration.DurationOption.Medium:
                        if (lift.LiftsPerMinute > 12d) { context.AddFailure(SystemMessages.LiftsPerMinuteGreaterThanTwelveLimitWarning); break; }
                        break;
                    case Core.Enums.Duration.DurationOption.Long:
                        if (lift.LiftsPerMinute > 10d) { context.AddFailure(SystemMessages.LiftsPerMinuteGreaterThanTenLimitWarning); break; }
                        break;
                    default:
                        throw new ArgumentNullException();
                    case Core.Enums.Duration.DurationOption.None:
                        break;
                }
            }
        }

        /// <summary>
        /// A null lift throws here rather than being passed to Warning.
        /// </summary>
        public string GetWarningMessage(LiftDto lift)
        {
            if (lift == null) throw new ArgumentNullException(nameof(lift));
            // Hands the lift to the base class's Warning, which produces the returned string.
            return Warning(lift);
        }
    }
}
