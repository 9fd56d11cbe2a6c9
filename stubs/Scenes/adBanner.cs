// A stand-in for the ad service behind the "banner" object, not an ad service: it only logs and
// counts the ads that the game asks for.
using UnityEngine;

public class adBanner : MonoBehaviour
{
    public int adsAsked;

    void ShowAd()
    {
        adsAsked += 1;
        Debug.Log("ad asked for: " + adsAsked);
    }
}
