/*
 * Holds one lift's result values as doubles, with separate origin and destination values for
 * weight and lift index, keyed by a string Id unlike LiftDto's int Id.
 */
namespace Renrilio.LiftRight.Core.Dto
{
    public class LiftResultsDto
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public double HorizontalOrigin { get; set; }

        public double HorizontalDestination { get; set; }

        public double VerticalOrigin { get; set; }

        public double VerticalDestination { get; set; }

        public double RotationOrigin { get; set; }

        public double RotationDestination { get; set; }

        public double Frequency { get; set; }

        /// <summary>
        /// Coupling is a plain number here, not the CouplingOption enum used by CouplingDto.
        /// </summary>
        public double Coupling { get; set; }

        public double WeightOrigin { get; set; }

        public double WeightDestination { get; set; }

        public double Distance { get; set; }

        public double LiftIndexOrigin { get; set; }

        public double LiftIndexDestination { get; set; }
    }
}
