/*
 * Runs the rules a subclass has registered through FluentValidation and reports the outcome in two
 * forms: a pass/fail result carrying plain error strings, used by Valid, or only the first failure
 * message, used by Warning. Rules must be added before either method is called.
 */
using System.Linq;
using FluentValidation;

namespace Renrilio.LiftRight.Business.Rules
{
    public abstract class AbstractBusinessValidator<T> : AbstractValidator<T>
    {
        protected ValidationResult Validate(T model)
        {
            var results = base.Validate(model);
            // Keeps only each failure's message text, in the order FluentValidation reported them,
            // alongside the overall pass flag.
            return new ValidationResult(results.IsValid, results.Errors.Select(p => p.ErrorMessage).ToList());
        }

        protected FluentValidation.Results.ValidationResult ValidateWarning(T model)
        {
            return base.Validate(model);
        }

        /// <summary>
        /// Returns whether model validates
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        protected bool Valid(T model)
        {
            var results = Validate(model);
            if (results.IsValid)
                return true;

            return false;
        }

        protected string Warning(T model)
        {
            var results = ValidateWarning(model);
            if (results.Errors.Count == 0)
            {
                return "";
            }

            // Only the first failure is returned, so rule and item order decides which message a
            // caller sees.
            return results.Errors[0].ErrorMessage;
        }
    }
}
