/*
 * Checks a collection of string key-value entries and reports the outcome as a single string.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Renrilio.LiftRight.Business.Interfaces.Rules
{
    public interface IEntryValidator
    {
        string AreEntriesValid(Collection<KeyValuePair<string, string>> entryCollection);
    }
}
