/*
 * Holds only a guide's name, with no other data.
 */
using Renrilio.LiftRight.Core.Enums;

namespace Renrilio.LiftRight.Core.Dto
{
    public class MeasurementGuideDto
    {
        public string Name { get; set; }
    }
}
