// Stand-in for the FFImageLoading cached image that no package registry serves: a plain Image.
namespace FFImageLoading.Forms
{
    public class CachedImage : Xamarin.Forms.Image
    {
    }
}
