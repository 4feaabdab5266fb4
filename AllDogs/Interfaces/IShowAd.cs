/*
 * Platform ad hook: PageAllDogs calls IniAd when built and ShowAd on leaving.
 */
namespace AllDogs.Interfaces
{
    public interface IShowAd
    {
        void ShowAd();
        void IniAd();
    }
}
