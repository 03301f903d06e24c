/*
 * Provides a Unity component that game code calls for ads, purchases, sharing and exit prompts. On
 * Android, several methods get the current activity through Unity's Java bridge and call a named
 * method on it; on other platforms those calls do nothing. Callers reach it through the static
 * Instance property, which reuses a component already in the scene or creates one on an object
 * that survives scene loads.
 */
using UnityEngine;

public class AndroidSDK : MonoBehaviour {

	// A singleton design pattern to ensure that there is only ever one AndroidSDK
	private static AndroidSDK _Instance;
	public bool _WillExitGame;

	void Awake()
	{
	}

	/// <summary>
	/// Resolves the instance lazily: the first call searches the scene and creates a new object
	/// only if none is found; later calls return the cached reference, and the search repeats if
	/// Unity reports that component as destroyed.
	/// </summary>
	public static AndroidSDK Instance
	{
		get
		{
			if (_Instance == null)
			{
				// find the object and its component
				_Instance = FindObjectOfType(typeof(AndroidSDK)) as AndroidSDK;
				// if it doesn't exist,
				if (_Instance == null)
				{
					// create a new object with a name that has a particular prefix
					GameObject go = new GameObject("_AndroidSDK");
					// request that it doesn't get destroyed on level reset
					DontDestroyOnLoad(go);
					// add the component to that object
					_Instance = go.AddComponent<AndroidSDK>();
				}
			}
			// return the instance
			return _Instance;
		}
	}


	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showBanner(){

	}

	public void showBannerInPos(int posID){

	}

	public void closeBanner(){

	}

	public void showInsterstitial(){

	}

	/// <summary>
	/// The position argument is ignored; the call just forwards to showInsterstitial.
	/// </summary>
	public void showInsterstitialInPos(int posID){
		showInsterstitial ();
	}

	public void purchase(string purchaseID){

	}

	public void rate(){

	}

	public void share(){

	}

	public void showInfo(string str)
	{
	}

	/// <summary>
	/// On Android, reads UnityPlayer's static currentActivity and calls its showExit method; the
	/// methods below repeat this same bridge with other method names.
	/// </summary>
	public void exitGame(){
		if (Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("showExit");
		}
	}

	public void submitScore(string leaderboradID,int score){

	}

	public void showLeaderboards(){

	}


	public void Button_H5Show(){

	}

	/// <summary>
	/// Opens the page chosen by DataInGame.Instance._H5ID; values 0 to 5 each map to one address,
	/// and any other value opens nothing.
	/// </summary>
	public void Button_H5(){

		switch(DataInGame.Instance._H5ID){
		case 0:Application.OpenURL("http://portal.example/play/partner/ThroughtheCave/index.html?source=partner");break;
		case 1:Application.OpenURL("http://portal.example/play/partner/Airattack/index.html?source=partner");break;
		case 2:Application.OpenURL("http://portal.example/play/partner/MiniPutt-GemForest/index.html?source=partner");break;
		case 3:Application.OpenURL("http://portal.example/play/partner/hlppl/index.html?source=partner");break;
		case 4:Application.OpenURL("http://portal.example/play/partner/Candyland3/index.html?source=partner");break;
		case 5:Application.OpenURL("http://portal.example/play/partner/xiongchumo/index.html?source=partner");break;
		}
	}

	public void Button_H5Close(){
	}

	public void Button_PushShow(){
		showInsterstitial ();
	}

	public void Button_PushShow1(){
		showInsterstitial ();
	}

	public void Button_Push(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.promo");
	}
	
	/// <summary>
	/// On Android, asks the activity to run its exitBy2Click method.
	/// </summary>
	public void Button_PushClose(){

		if (Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("exitBy2Click");
		}
	}

	/// <summary>
	/// Returns before logging or calling Java when the saved NOADS preference equals 1; a missing
	/// key reads as 0, so ads are shown by default.
	/// </summary>
	public void showAD(){

		if(PlayerPrefs.GetInt("NOADS")==1){
			return;
		}

		print ("showAD~~");

		if (Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("showAD");
		}
	}

	/// <summary>
	/// Unlike showAD, this method does not check NOADS, so video is requested even after ads are
	/// turned off.
	/// </summary>
	public void showVideo(){

		print ("showVideo~~");
		
		if (Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("showVideo");
		}

	}

	/// <summary>
	/// Only asks the activity to start the purchase; NOADS is not written here.
	/// </summary>
	public void buyNoAds(){
		
		print ("buyNoAds~~");

		if (Application.platform == RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("buyNoAds");
		}
	}


}
