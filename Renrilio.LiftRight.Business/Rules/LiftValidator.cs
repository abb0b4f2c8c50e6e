/*
 * Checks a LiftDto before it is used: every position, rotation, rate and weight field must be
 * non-null and the object weight must not be zero. IsItValid rejects a null dto, registers these
 * rules on the instance, and returns the pass/fail answer from the base Valid.
 */
using System;
using Renrilio.LiftRight.Business.Interfaces.Rules;
using Renrilio.LiftRight.Core.Dto;
using FluentValidation;
using FluentValidation.Validators;

namespace Renrilio.LiftRight.Business.Rules
{
    public class LiftValidator : AbstractBusinessValidator<LiftDto>, ILiftValidator
    {

        private void SetupRules()
        {
            RuleFor(x => x.HorizontalOrigin).NotNull();
            RuleFor(x => x.HorizontalDestination).NotNull();
            RuleFor(x => x.VerticalOrigin).NotNull();
            RuleFor(x => x.VerticalDestination).NotNull();
            RuleFor(x => x.RotationOrigin).NotNull();
            RuleFor(x => x.RotationDestination).NotNull();
            RuleFor(x => x.LiftsPerMinute).NotNull();
            RuleFor(x => x.ObjectWeight).NotNull();
            // Only a weight of exactly 0 fails this rule, and the failure message embeds the
            // weight that was entered.
            RuleFor(lift => lift.ObjectWeight).NotEqual(0).WithMessage(ld => $"Object Weight must be a whole number:{ld.ObjectWeight}");

        }

        /// <summary>
        /// Check the validity of all entries on the form.
        /// </summary>
        /// <param name="lift">Collection of entries</param>
        public bool IsItValid(LiftDto lift)
        {
            if (lift == null)
            {
                throw new ArgumentNullException("lift");
            }

            // Rules are added at call time, so Valid sees them only after this line.
            SetupRules();

            return Valid(lift);
        }
    }
}
