/*
 * Pairs an id with a duration choice; if unset, the choice reads Short (0).
 */
using Renrilio.LiftRight.Core.Enums;

namespace Renrilio.LiftRight.Core.Dto
{
    public class DurationDto
    {
        public int Id { get; set; }

        public Duration.DurationOption DurationEntry { get; set; }
    }
}
