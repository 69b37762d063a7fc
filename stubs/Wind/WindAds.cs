// Stand-in for the Wind ad SDK's namespace Wind.Advertisements.Android: the game only names
// the namespace, so this placeholder type is all there is.
namespace Wind.Advertisements.Android
{
    public class WindAds { }
}
