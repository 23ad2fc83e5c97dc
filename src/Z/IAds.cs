/*
 * Ad contract with three calls: load, show and hide, taking no arguments.
 */
namespace Z
{
    public interface IAds
    {
        void LoadAd();
        void ShowAd();
        void HideAd();




    }
}
