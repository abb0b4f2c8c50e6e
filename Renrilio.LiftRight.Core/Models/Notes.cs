/*
 * Maps a note row to the Notes table, where LiftId ties the text to a lift by a plain int that
 * nothing here checks.
 */
using SQLite;
using System.ComponentModel.DataAnnotations;

namespace Renrilio.LiftRight.Core.Models
{
    [Table("Notes")]
    public class Notes
    {
        [Key]
        [AutoIncrement]
        [DataType("int")]
        [Column("Id")]
        public int Id { get; set; }

        public string Note { get; set; }

        public int LiftId { get; set; }

        public Lift Lift { get; set; }
    }
}
