/*
 * Maps rows of the lift table, storing each distance and weight twice, in English and Metric
 * columns, whereas Lift keeps one value plus IsMetric.
 */
using SQLite;

namespace Renrilio.LiftRight.Core.Models
{
    [Table("lift")]
    public class LegacyLift
    {
        /// <summary>
        /// The key column is named _id, not Id.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [Column("_id")]
        public int Id { get; set; }

        public string Coupling { get; set; }

        public string Date { get; set; }

        public string Duration { get; set; }

        public double HorizontalDestinationEnglish { get; set; }

        public double HorizontalDestinationMetric { get; set; }

        public double HorizontalOriginEnglish { get; set; }

        public double HorizontalOriginMetric { get; set; }

        /// <summary>
        /// LiftId is a string here, while the other models use an int LiftId.
        /// </summary>
        public string LiftId { get; set; }

        public double LiftsPerMinute { get; set; }

        public string Note { get; set; }

        public double ObjectWeightEnglish { get; set; }

        public double ObjectWeightMetric { get; set; }

        /// <summary>
        /// The photo is held as a URL string rather than as bytes, as Photo stores it.
        /// </summary>
        public string PhotoURL { get; set; }

        public double RotationDestination { get; set; }

        public double RotationOrigin { get; set; }

        public double VerticalDestinationEnglish { get; set; }

        public double VerticalDestinationMetric { get; set; }

        public double VerticalOriginEnglish { get; set; }

        public double VerticalOriginMetric { get; set; }
    }
}
