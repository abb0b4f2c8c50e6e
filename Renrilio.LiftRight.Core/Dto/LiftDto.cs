/*
 * Carries one lift's entered values as a flat object, with nested duration, coupling, photo and
 * notes parts that may each be null.
 */
namespace Renrilio.LiftRight.Core.Dto
{
    public class LiftDto
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public DurationDto Duration { get; set; }

        public CouplingDto Coupling { get; set; }

        public double HorizontalOrigin { get; set; }

        public double HorizontalDestination { get; set; }

        public double VerticalOrigin { get; set; }

        public double VerticalDestination { get; set; }

        public double RotationOrigin { get; set; }

        public double RotationDestination { get; set; }

        public double LiftsPerMinute { get; set; }

        public double ObjectWeight { get; set; }

        public PhotoDto Photo { get; set; }

        public NotesDto Notes { get; set; }

        /// <summary>
        /// The numeric fields carry no unit of their own, so this flag is the only unit information
        /// the object holds.
        /// </summary>
        public bool IsMetric { get; set; }

        public string SavedDate { get; set; }
    }
}
