/*
 * Maps a photo row to the Photo table, storing the image as raw bytes tied to a lift through
 * LiftId.
 */
using SQLite;
using System.ComponentModel.DataAnnotations;

namespace Renrilio.LiftRight.Core.Models
{
    [Table("Photo")]
    public class Photo 
    {
        [Key]
        [AutoIncrement]
        [DataType("int")]
        [Column("Id")]
        public int Id { get; set; }

        public byte[] Bytes { get; set; }

        public int LiftId { get; set; }

        public Lift Lift { get; set; }
    }
}
