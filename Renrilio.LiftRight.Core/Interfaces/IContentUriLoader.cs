/*
 * Opens the image data behind a content URI and returns it as a stream.
 */
using System.IO;

namespace Renrilio.LiftRight.Core.Interfaces
{
    public interface IContentUriLoader
    {
        Stream GetImageStream(string contentUri);
    }
}
