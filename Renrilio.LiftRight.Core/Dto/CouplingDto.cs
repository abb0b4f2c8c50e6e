/*
 * Pairs an id with a coupling choice; if unset, the choice reads Good (0).
 */
using Renrilio.LiftRight.Core.Enums;

namespace Renrilio.LiftRight.Core.Dto
{
    public class CouplingDto
    {
        public int Id { get; set; }

        public Coupling.CouplingOption CouplingEntry { get; set; }
    }
}
