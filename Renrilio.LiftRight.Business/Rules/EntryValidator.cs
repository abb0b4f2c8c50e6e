/*
 * Checks form entries given as field-name/value pairs and returns one message for the first
 * problem found, or an empty string when there is none. AreEntriesValid rejects a null collection,
 * registers a single custom rule, and then runs it through the base Warning. For each entry, that
 * rule adds a "missing" failure when the value is empty and a "non-numeric" failure when it does
 * not parse as a double. Field names are mapped to SystemMessages texts, and names with no mapped
 * text add no failure.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Renrilio.LiftRight.Business.Interfaces.Rules;
using Renrilio.LiftRight.Core.Resources;
using FluentValidation;

namespace Renrilio.LiftRight.Business.Rules
{
    public class EntryValidator : AbstractBusinessValidator<Collection<KeyValuePair<string, string>>>, IEntryValidator
    {

        /// <summary>
        /// Check the validity of all entries on the form.
        /// </summary>
        /// <param name="entryCollection">Collection of Key-value pairs with fields name and strings/values</param>
        /// <returns>Error message</returns>
        public string AreEntriesValid(Collection<KeyValuePair<string, string>> entryCollection)
        {
            if (entryCollection == null)
            {
                throw new ArgumentNullException("entryCollection");
            }

            // The rule is registered on this validator instance at call time, so it exists only
            // once this line has run.
            SetupRules();

            return Warning(entryCollection);
        }

        private void SetupRules()
        {
            // Targeting the whole collection with Custom lets one rule add any number of failures
            // while it walks all entries.
            RuleFor(x => x).Custom((entryCollection, context) =>
            {
                foreach (var entry in entryCollection)
                {
                    var key = entry.Key;
                    var strVal = entry.Value;

                    // all entries are not empty
                    if (string.IsNullOrEmpty(strVal))
                    {
                        // An empty value also fails IsNumeric below, so it adds both messages. The
                        // missing message comes first, so it is the one Warning returns.
                        AddFailureMessage(context, GetCorrectMissingMessage(key));
                    }

                    // all entries are numeric
                    if (!IsNumeric(strVal))
                    {
                        // Duration and Coupling have no non-numeric message. A non-numeric
                        // selection such as an option name therefore adds nothing here, while an
                        // empty one still fails above.
                        AddFailureMessage(context, GetCorrectNonNumericMessage(key));
                    }
                }
            });

        }

        /// <summary>
        /// Empty messages come from field names the switches do not list, and dropping them means
        /// such fields can never fail.
        /// </summary>
        private static void AddFailureMessage(FluentValidation.Validators.CustomContext context, string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                context.AddFailure(message);
            }
        }

        /// <summary>
        /// Duration and Coupling use "not selected" texts because they are chosen rather than
        /// typed. Any other unlisted name yields an empty string.
        /// </summary>
        private string GetCorrectMissingMessage(string key)
        {
            switch (key)
            {
                case "HorizontalOrigin":
                    {
                        return SystemMessages.HorizontalOriginMissing;
                    }
                case "HorizontalDestination":
                    {
                        return SystemMessages.HorizontalDestinationMissing;
                    }
                case "VerticalOrigin":
                    {
                        return SystemMessages.VerticalOriginMissing;
                    }
                case "VerticalDestination":
                    {
                        return SystemMessages.VerticalDestinationMissing;
                    }
                case "RotationOrigin":
                    {
                        return SystemMessages.RotationOriginMissing;
                    }
                case "RotationDestination":
                    {
                        return SystemMessages.RotationDestinationMissing;
                    }
                case "LiftsPerMinute":
                    {
                        return SystemMessages.LiftsPerMinuteMissing;
                    }
                case "ObjectWeight":
                    {
                        return SystemMessages.ObjectWeightMissing;
                    }
                case "Duration":
                    {
                        return SystemMessages.DurationNotSelected;
                    }
                case "Coupling":
                    {
                        return SystemMessages.CouplingNotSelected;
                    }
                default:

                    return string.Empty;
            }
        }

        /// <summary>
        /// Duration and Coupling are deliberately absent, so their values are only checked for
        /// being present.
        /// </summary>
        private string GetCorrectNonNumericMessage(string key)
        {
            switch (key)
            {
                case "HorizontalOrigin":
                    {
                        return SystemMessages.HorizontalOriginNonNumeric;
                    }
                case "HorizontalDestination":
                    {
                        return SystemMessages.HorizontalDestinationNonNumeric;
                    }
                case "VerticalOrigin":
                    {
                        return SystemMessages.VerticalOriginNonNumeric;
                    }
                case "VerticalDestination":
                    {
                        return SystemMessages.VerticalDestinationNonNumeric;
                    }
                case "RotationOrigin":
                    {
                        return SystemMessages.RotationOriginNonNumeric;
                    }
                case "RotationDestination":
                    {
                        return SystemMessages.RotationDestinationNonNumeric;
                    }
                case "LiftsPerMinute":
                    {
                        return SystemMessages.LiftsPerMinuteNonNumeric;
                    }
                case "ObjectWeight":
                    {
                        return SystemMessages.ObjectWeightNonNumeric;
                    }
                default:

                    return string.Empty;
            }
        }

        /// <summary>
        /// double.Parse uses the current culture, so the accepted decimal separator depends on it.
        /// A null value throws inside the try and returns false, as does any other parse exception.
        /// </summary>
        private static bool IsNumeric(string value)
        {
            try
            {
                double.Parse(value);
                return true;
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch (Exception)
            {
            }

            return false;
        }
    }
}
