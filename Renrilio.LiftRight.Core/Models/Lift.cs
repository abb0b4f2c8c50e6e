/*
 * Maps a lift row to the Lift table with a single value for each measurement; IsMetric is the
 * row's only unit marker.
 */
using SQLite;
using System.ComponentModel.DataAnnotations;

namespace Renrilio.LiftRight.Core.Models
{
    [Table("Lift")]
    public class Lift
    {
        [Key]
        [AutoIncrement]
        [DataType("int")]
        [Column("Id")]
        public int Id { get; set; }

        public string Name { get; set; }

        public double HorizontalOrigin { get; set; }

        public double HorizontalDestination { get; set; }

        public double VerticalOrigin { get; set; }

        public double VerticalDestination { get; set; }

        public double RotationOrigin { get; set; }

        public double RotationDestination { get; set; }

        public double LiftsPerMinute { get; set; }

        public double ObjectWeight { get; set; }

        public bool IsMetric { get; set; }

        public string SavedDate { get; set; }

        /// <summary>
        /// Coupling, Duration, Notes and Photo are separate models, each with its own LiftId field
        /// that can hold this lift's Id.
        /// </summary>
        public Coupling Coupling { get; set; }

        public Duration Duration { get; set; }

        public Notes Notes { get; set; }

        public Photo Photo { get; set; }
    }
}
