/*
 * Holds a photo as raw bytes with an int id; the image format isn't fixed here.
 */
namespace Renrilio.LiftRight.Core.Dto
{
    public class PhotoDto
    {
        public int Id { get; set; }

        public byte[] PhotoBytes { get; set; }
    }
}
