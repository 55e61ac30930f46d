using UnityEngine;
using System.Collections;
using Prime31;

/// <summary>
/// Wraps AdMob banner and interstitial calls; every public entry except the Instant variants does
/// nothing when gQuickMatchType is 3.
/// </summary>
public class AdsUtil : MonoBehaviour {

    private GameGlobals gameGlobals;
    public string log = string.Empty;

    void Start() {
        gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
        
        if (gameGlobals.gQuickMatchType == 3) { // AdMob will not be created, so not delete banner
            return;
        }
    }

    public void hideAds() {
        if (gameGlobals.gQuickMatchType == 3) { // AdMob was not created, so not delete banner
            return;
        }
        // Passing true hides the banner rather than destroying it.
        AdMobAndroid.hideBanner (true);
    }
    
    public void showAds() {
        if (gameGlobals.gQuickMatchType == 3) { // AdMob was not created, so not delete banner
            return;
        }
        AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.AdSize320x50 , AdMobAdPlacement.BottomCenter );

    }

    public void requestInterstital() {
        if (gameGlobals.gQuickMatchType == 3) { // AdMob will not be created, so not delete banner
            return;
        }
        StartCoroutine(requestInterstitalAsync());
    }

    public void requestInterstitalInstant() {
        // Skips the gQuickMatchType check, so callers must guard it.
        AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
    }

    IEnumerator requestInterstitalAsync() {
        // Delays the request three seconds after the call.
        yield return new WaitForSeconds(3f);
        AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
    }

    public bool isInterstitalReady() {
        if (gameGlobals.gQuickMatchType == 3) { // AdMob will not be created, so not delete banner
            return false;
        }
        Debug.Log ("AdMobAndroid.isInterstitalReady()" + AdMobAndroid.isInterstitalReady());
        return AdMobAndroid.isInterstitalReady();
    }

    public void displayInterstital() {
        if (gameGlobals.gQuickMatchType == 3) { // AdMob will not be created, so not delete banner
            return;
        }
        StartCoroutine(displayInterstitalAsync());
    }

    /// <summary>
    /// Checks readiness first, whereas the delayed path shows without checking.
    /// </summary>
    public void displayInterstitalInstant() {
       
        if (!isInterstitalReady()) {
            return;
        }
        Debug.Log("displayInterstital");
        AdMobAndroid.displayInterstital();
    }

    IEnumerator displayInterstitalAsync() {
        // Shows the interstitial 1.5 seconds after the call.
        yield return new WaitForSeconds(1.5f);
        Debug.Log("displayInterstital");
        AdMobAndroid.displayInterstital();
    }

}
