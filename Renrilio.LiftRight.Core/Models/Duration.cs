/*
 * Maps a duration row to the Duration table, keyed by an auto-increment Id.
 */
using SQLite;
using System.ComponentModel.DataAnnotations;

namespace Renrilio.LiftRight.Core.Models
{
    [Table("Duration")]
    public class Duration
    {
        [Key]
        [AutoIncrement]
        [DataType("int")]
        [Column("Id")]
        public int Id { get; set; }

        /// <summary>
        /// The type is held as text, unlike DurationDto's DurationOption enum, so values must be
        /// converted between the two.
        /// </summary>
        [Required]
        [DataType("string")]
        [Column("DurationType")]
        public string DurationType { get; set; }

        public int LiftId { get; set; }

        public Lift Lift { get; set; }
    }
}
