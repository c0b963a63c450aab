using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;

public class GameController : MonoBehaviour
{

	public string publicKeyAndroid;
	public bool dntsm;
	public AudioSource sound;
	public AudioSource music;
	public AudioSource  music2;
    public AudioSource music3;
	public bool showmsg;
	public bool rewardaction;
	public GameObject rewardScreen;
	public GameObject startup;
	public GameObject popup;
	public Text msg;
	public Text  rewardtxt;
	public Text popuptext;




	public Button reward;

	public Button skip;
	public bool coinsreward;
	public bool lifeback;

	public static GameController ins_gamecnt;

	//timer details 
	public float timevalue;
	public float AllowRewardAfter;

	public  GameObject oldscreen;
	public GameObject msgold;
	public GameObject store;

	public Text IceCount,FireCount,CrossCount,StickCount,WizardCount,WitchCount;

	InterstitialAd interstitial;

	public  AudioClip btn,coin;

	// For Ads 
	public bool testVid = false;
	public string UnitygameIdIOS="UNITY_GAME_ID_IOS";
	public string UnitygameIdAndroid = "UNITY_GAME_ID_ANDROID";

	void Awake ()
	{
		Application.targetFrameRate = 60;
		rewardScreen.SetActive (false);
		startup.SetActive(false);
		popup.SetActive(false);
		if (PlayerPrefs.GetInt ("Firsttime") == 0) {
			
			PlayerPrefs.SetInt ("iceball", 5);
			PlayerPrefs.SetInt ("fireball", 5);
			PlayerPrefs.SetInt ("witch", 2);
			PlayerPrefs.SetInt ("wizard", 2);
			PlayerPrefs.SetInt ("cross", 2);
			PlayerPrefs.SetInt ("stick", 2);
			PlayerPrefs.SetInt ("totalcoins", 500);
			PlayerPrefs.SetInt ("sound", 1);
			PlayerPrefs.SetInt ("music", 1);
			PlayerPrefs.SetString ("LastTime", DateTime.Now.ToString ());
		}
		DateTime nowtime = DateTime.Now;
		DateTime oldtime = Convert.ToDateTime (PlayerPrefs.GetString ("LastTime"));
		Debug.Log ("Old Time :" + oldtime);
		Debug.Log ("Current time " + nowtime);
		TimeSpan span = nowtime - oldtime;
		Debug.Log ("Diffrence in Minute  " + span.Minutes);
		Debug.Log (timevalue);
		if (span.Days >= 1 || span.Hours >= 1) {
			timevalue = 0;
			Debug.Log (timevalue);
		
		}else if(span.Minutes >= 1 || span.Seconds>=1){

			timevalue = PlayerPrefs.GetFloat("rewardtime") - (span.Minutes*60);
			timevalue -= span.Seconds;
			Debug.Log("Diffrence Time "+timevalue);
			Debug.Log (timevalue);
		}
		
		msg.enabled = false;
		rewardtxt.enabled = false;
		reward.gameObject.SetActive (false);
		skip.gameObject.SetActive (false);
		if (ins_gamecnt == null) {
			
			ins_gamecnt = this;
			DontDestroyOnLoad (gameObject);
		} else {
			DestroyImmediate (gameObject);
			return;

		}
		rewardScreen.SetActive (false);
	}

	// Use this for initialization
	void Start ()
	{
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(UnitygameIdAndroid, testVid);
        }
        Application.targetFrameRate = 60;
	}


	public void RequestInterstitial() {

		#if UNITY_ANDROID
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		#elif UNITY_IPHONE
		string adUnitId = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		// Initialize an InterstitialAd.
		 this.interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		this.interstitial.LoadAd(request);
	}



	// Update is called once per frame
	void Update ()
	{

	IceCount.text = PlayerPrefs.GetInt("iceball").ToString();
		FireCount.text = PlayerPrefs.GetInt("fireball").ToString();
		WizardCount.text = PlayerPrefs.GetInt("wizard").ToString();
		WitchCount.text = PlayerPrefs.GetInt("witch").ToString();
		CrossCount.text = PlayerPrefs.GetInt("cross").ToString();
		StickCount.text = PlayerPrefs.GetInt("stick").ToString();

       if(dntsm){
            PlayerPrefs.SetInt("msgshow", 1);
            startup.SetActive(false);
        }



		if (PlayerPrefs.GetInt ("sound") == 0) {
			sound.mute = true;
		}
		if(PlayerPrefs.GetInt("music") ==0) {
			music.mute = true;
			music2.mute = true;
            music3.mute = true;
		}

		if (PlayerPrefs.GetInt ("sound") == 1) {
			sound.mute = false;
		}
		if(PlayerPrefs.GetInt("music") ==1) {
			music.mute = false;
			music2.mute = false;
            music3.mute = false;
		}
		if (showmsg  &&  PlayerPrefs.GetInt("msgshow") != 1) {
			StartCoroutine (msgdisplaytime ());

		} else {
			rewardScreen.SetActive (false);
		}
        if (rewardaction)
        {
            rewardscreen();
        }else
        {
            rewardtxt.enabled = false;
            reward.gameObject.SetActive(false);
            skip.gameObject.SetActive(false);
        }

        if (!MainMenu.insm.reward) {
			timemange ();
		}
	}

	IEnumerator msgdisplaytime(){
		msg.enabled = true;
		startup.SetActive (true);
		yield return new WaitForSeconds(4f);
		msg.enabled = false;
		startup.SetActive(false);
		showmsg = false;
	}
	public void rewardscreen(){
		if(coinsreward)
			rewardtxt.text="Get 100 Coins By Watching Video !!!";
		else if (!lifeback)
			rewardtxt.text = "Get 50+ Health !!!!";
		
		rewardtxt.enabled = true;
		skip.gameObject.SetActive (true);
		reward.gameObject.SetActive (true);
		rewardScreen.SetActive (true);

	}
	public void ShowRewardedAd ()
	{
		Debug.Log ("reward click");
		if (Advertisement.IsReady ("rewardedVideo")) {
			
			
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		} else {
			popuptext.text = "Try Again Later !!";
			popup.SetActive (true);
			rewardScreen.SetActive (false);
			rewardaction = false;
			coinsreward = false;
			Time.timeScale = 1f;

		}
	}
	public void skipad(){
		rewardtxt.enabled = false;
		rewardScreen.SetActive (false);
		skip.gameObject.SetActive (false);
		reward.gameObject.SetActive (false);
		coinsreward = false;
		rewardaction = false;
		Time.timeScale = 1f;

	}

	public void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("ad finished");
			
			if (coinsreward) {
				int allcoins = PlayerPrefs.GetInt ("totalcoins") + 100;
				PlayerPrefs.SetInt ("totalcoins", allcoins);
				popuptext.text = "You Get 100 Coins !!";
				popup.SetActive (true);
				
			} else {
                if (lifeback)
                {
                    Time.timeScale = 1f;
                    Application.LoadLevel(levelDoor.ins_lvldoor.cmletedlvlname);
                }
                else
                {
                    player.p_ins.health += 50;
                    Time.timeScale = 1f;
                    killers.in_k.onhelthdown();

                }
				
			}
			rewardScreen.SetActive (false);
			rewardaction = false;
			coinsreward = false;
			lifeback = false;
			break;
		case ShowResult.Skipped:
			rewardScreen.SetActive (false);
			if (lifeback || !rewardaction)
				oldscreen.SetActive (true);
			rewardaction = false;
			coinsreward = false;
			lifeback = false;
			Time.timeScale = 1f;
			break;
		case ShowResult.Failed:
			popuptext.text = "opps !! Reward failed. ";
			popup.SetActive (true);
			rewardScreen.SetActive (false);
			Time.timeScale = 1f;
			rewardaction = false;
			coinsreward = false;
			lifeback = false;
			break;
		}
	
	}



	public void getmorecoins(GameObject old){
		msgold = MainMenu.insm.rewardcanvas;
		oldscreen = old;
		coinsreward = true;
		ShowRewardedAd();
	}

	public void  restartLvl(GameObject old){
		oldscreen = old;
		rewardtxt.text = "Retry Level By Watching Video";
		rewardaction = true;
		lifeback = true;
		coinsreward = false;
	}







	public void timemange(){
		timevalue -= Time.deltaTime;
		PlayerPrefs.SetFloat ("rewardtime", timevalue);
		MainMenu.insm.rewardtime = Mathf.Floor (timevalue / 60).ToString ("00") + ":" + Mathf.Floor (timevalue % 60).ToString ("00");
		if (timevalue <= 0) {
			MainMenu.insm.reward = true;
		}
	}


    void OnApplicationQuit()
    {
		PlayerPrefs.SetInt ("Firsttime", 1);
		PlayerPrefs.SetString ("LastTime", DateTime.Now.ToString ());
        Debug.Log("app quit"+PlayerPrefs.GetString("LastTime"));
    }

	void OnApplicationPause()
	{
		PlayerPrefs.SetInt("Firsttime", 1);
		PlayerPrefs.SetString("LastTime", DateTime.Now.ToString());
		Debug.Log("app pause" + PlayerPrefs.GetString("LastTime"));
	}
	void OnApplicationStop()
	{
		PlayerPrefs.SetInt("Firsttime", 1);
		PlayerPrefs.SetString("LastTime", DateTime.Now.ToString());
		Debug.Log("app pause" + PlayerPrefs.GetString("LastTime"));
	}

	public void msgexit(){
		popuptext.text = "Pack purchase Successed !!";
		popup.SetActive (false);
		if(msgold != null){msgold.SetActive (true);}
		else{
			Debug.Log("msg old i null");
		}

	}

	public void exitpopup(GameObject current){
		dntsm = true;
		current.gameObject.SetActive (false);
	}
	public void onStore(GameObject current){
		oldscreen = current;
		current.SetActive (false);
		store.SetActive (true);
	}

	public void buy(Button b){
		if(PlayerPrefs.GetInt("totalcoins") >= 50){
			sound.PlayOneShot(btn,1f);
			int coins = PlayerPrefs.GetInt ("totalcoins");
			switch(b.name){
			case "BuyIce" :
				PlayerPrefs.SetInt("totalcoins" , coins-50);
				PlayerPrefs.SetInt("iceball",PlayerPrefs.GetInt("iceball") + 1);
				break;
			case "BuyFire" :
				PlayerPrefs.SetInt("totalcoins" , coins-50);
				PlayerPrefs.SetInt("fireball",PlayerPrefs.GetInt("fireball") + 1);
				break;
			case "BuyCross" :
				if(PlayerPrefs.GetInt("totalcoins") >= 80){
					PlayerPrefs.SetInt("totalcoins" , coins-80);
					PlayerPrefs.SetInt("cross",PlayerPrefs.GetInt("cross") + 1);
				}
				break;
			case "BuyStick" :
				if(PlayerPrefs.GetInt("totalcoins") >= 80){
				PlayerPrefs.SetInt("totalcoins" , coins-80);
				PlayerPrefs.SetInt("stick",PlayerPrefs.GetInt("stick") + 1);
				}
				break;
			case "BuyWizard" :
				if(PlayerPrefs.GetInt("totalcoins") >= 150){
					PlayerPrefs.SetInt("totalcoins" , coins-150);
					PlayerPrefs.SetInt("wizard",PlayerPrefs.GetInt("wizard") + 1);
				}
				break;
			case "BuyWitch" :
				if(PlayerPrefs.GetInt("totalcoins") >= 150){
					PlayerPrefs.SetInt("totalcoins" , coins-150);
					PlayerPrefs.SetInt("witch",PlayerPrefs.GetInt("witch") + 1);
				}
				break;
			}
		}
	}
	public void coinbuy(int id){
		sound.PlayOneShot(coin,1f);
		msgold = store;
		store.SetActive (false);
		if (id == 1) {
			InAppManager.instance.PurchaseProduct (InAppManager.instance.inAppPack1);
		} else if (id == 2) {
			InAppManager.instance.PurchaseProduct (InAppManager.instance.inAppPack2);
		}
	}

	public void back(){
		if (store.activeSelf) {
			store.SetActive (false);
			Time.timeScale = 1f;
			oldscreen.SetActive (true);
		}
	}

	public void Showfulladd(){

		if (interstitial.IsLoaded()) {

			interstitial.Show ();
		}
	}

}
