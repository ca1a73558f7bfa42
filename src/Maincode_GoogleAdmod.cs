/*
 * Starts the UM_AdManager if it isn't inited yet, shows interstitials and shares a text plus link
 * on Facebook.
 */
using UnityEngine;

public class Maincode_GoogleAdmod : MonoBehaviour {
	void Start () {
		if(!UM_AdManager.instance.IsInited)
			UM_AdManager.instance.Init();

	}

	public static void Quangcao_Interstitial(){
		// Any exception from the init check is swallowed, so the interstitial request still runs.
		try{
			if(!UM_AdManager.instance.IsInited)
			UM_AdManager.instance.Init();
		}catch{}
		            UM_AdManager.instance.StartInterstitialAd();
	}
	
	public static void Function_ShareFacebook(string _link){
		UM_ShareUtility.FacebookShare("Play with me!"+_link);
	}
}
