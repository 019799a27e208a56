using UnityEngine;


public class MainMenuScene: MonoBehaviour {
public GameObject Play;
public GameObject Exit;
GameObject Rate;
public GameObject More;
public Camera ControllerCamera;
	private RaycastHit hit;
public AudioClip click;
public GameObject exitDailog;
public GameObject yes,no;


	// Use this for initialization
	void Start () {

        #if !UNITY_EDITOR
        if (Application.platform == RuntimePlatform.Android)
        {
            AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.AdLayout_Top);
            AdmobAd.Instance().ShowBannerAd();
            AdmobAd.Instance().ShowInterstitialAd();
            AdsTest.InitializeUnityAds(false);
            AdsTest.InitializeAdsColony();
            AdsTest.ResetToggles();
            AdsTest.InitializeChartboost();
            DisplayVideoAd();
        }
        #endif

	}
	
	// Update is called once per frame
	void Update () {

        More = GameObject.Find("More");
        Rate = GameObject.Find("Rate");

         Ray ray = ControllerCamera.ScreenPointToRay(Input.mousePosition);

        if( Physics.Raycast( ray, out hit ) && Input.GetMouseButtonDown(0) ) {
            
                           
                            if(hit.collider.gameObject == Play) {
                            Playbutton();
                            }
                            if(hit.collider.gameObject == Exit) {
                            confirmExit();
                            }

                            if(hit.collider.gameObject == More) {
                            moreGames();
                            }
                            if(hit.collider.gameObject == Rate) {
                            rateGame();
                            }
                            if(hit.collider.gameObject == yes) {
                            audio.PlayOneShot(click);
                            Exitbutton();
                            }
                            if(hit.collider.gameObject == no) {
                            audio.PlayOneShot(click);
                            exitDailog.SetActive(false);
                            }
			}	
	}

        void DisplayVideoAd() 
        {
        if(PlayerPrefs.GetInt("ads_vid")==0)
        {
        PlayerPrefs.SetInt("ads_vid", 1);
        StartCoroutine(AdsTest.displayunityads());
        }
        else
        {
        StartCoroutine(AdsTest.DisplayColonyAds());
        PlayerPrefs.SetInt("ads_vid", 0);
        }
	    }
	
        void Playbutton() {
        audio.PlayOneShot(click);
        Application.LoadLevel(2);
        }

        void Exitbutton() {
        Application.Quit();
        }

        void rateGame() {
        audio.PlayOneShot(click);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cityStunt");
        }

        void moreGames() {
        audio.PlayOneShot(click);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
        }

        void confirmExit() {
        exitDailog.SetActive(true);

        }

}
