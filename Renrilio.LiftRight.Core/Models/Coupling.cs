/*
 * Maps a coupling row to the Coupling table, keyed by an auto-increment Id.
 */
using SQLite;
using System.ComponentModel.DataAnnotations;

namespace Renrilio.LiftRight.Core.Models
{
    [Table("Coupling")]
    public class Coupling
    {
        [Key]
        [AutoIncrement]
        [DataType("int")]
        [Column("Id")]
        public int Id { get; set; }

        /// <summary>
        /// The type is held as text, unlike CouplingDto's CouplingOption enum, so values must be
        /// converted between the two.
        /// </summary>
        [Required]
        [DataType("string")]
        [Column("CouplingType")]
        public string CouplingType { get; set; }

        public int LiftId { get; set; }

        public Lift Lift { get; set; }
    }
}
