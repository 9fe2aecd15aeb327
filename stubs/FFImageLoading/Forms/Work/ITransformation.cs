// Stand-in for FFImageLoading's ITransformation: what a CachedImage's Transformations list holds.
namespace FFImageLoading.Work
{
    public interface ITransformation
    {
    }
}
