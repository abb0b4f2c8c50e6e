/*
 * Holds a validity flag fixed at construction and a list of error strings, which is empty unless
 * one is supplied.
 */
using System.Collections.Generic;

namespace Renrilio.LiftRight.Business.Rules
{
    public class ValidationResult
    {
        public bool IsValid { get; }

        private List<string> _errors;

        public ValidationResult(bool isValid)
        {
            IsValid = isValid;
            _errors = new List<string>();
        }

        public ValidationResult(bool isValid, List<string> errors) : this(isValid)
        {
            // Runs the one-argument constructor first, then replaces its empty list with the
            // caller's list reference, so later changes to that list show here.
            _errors = errors;
        }
    }
}
