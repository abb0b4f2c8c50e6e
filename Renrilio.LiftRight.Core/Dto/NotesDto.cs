/*
 * Holds the text of a note together with an int id.
 */
namespace Renrilio.LiftRight.Core.Dto
{
    public class NotesDto
    {
        public int Id { get; set; }

        public string Notes { get; set; }
    }
}
