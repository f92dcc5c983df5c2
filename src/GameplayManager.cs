/*
 * Runs one driving level. Start activates the car saved under the Car key, takes its headlights
 * and indicators from fixed child slots, clears static failure flags left from an earlier load and
 * may show an ad. Update first counts down the loading screen. After that, each frame it mirrors
 * the collision count onto a gauge, runs the mission clock, and reacts to failure flags set here
 * or by PointSystem and WaterDestroyer by freezing the car and showing the fail panel. Completion
 * adds cash and an unlock flag to PlayerPrefs, while UI buttons call the public methods for pause,
 * lights, indicators, horn and steering mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.Advertisements;



public class GameplayManager : MonoBehaviour
{
    public GameObject IndicatorSound, HornSound;
    public bool isHeadLight;
    public GameObject HL1, HL2;

    /// <summary>
    /// Counts down the blink interval used by Indicators; when it reaches 0 the blink state flips
    /// and it resets to 0.5.
    /// </summary>
    public float indTimer;
    public bool isLeft, isRight, toggle;
    public GameObject LeftIndicator, RightIndicator;
    public GameObject pickCam;
    /// <summary>
    /// Static, so other scripts can read whether the pick spot was reached; Start resets it because
    /// statics outlive a scene reload.
    /// </summary>
    public static bool _isReached;
    public GameObject mainCam, actionCam;
    /// <summary>
    /// isMissionComplete starts true here but Start clears it; setting it true later makes Update
    /// run the completion path on every frame.
    /// </summary>
    public bool isPause, isMissionComplete = true,isMissionFailed;
    public GameObject failPanel, pausePanel, completePanel;
    public float min, sec;
    public Text timerText;
    /// <summary>
    /// Seconds left on the mission clock, counted down only while MissionOn is set and the mission
    /// is not complete.
    /// </summary>
    public float timer;
    public bool MissionOn;
    /// <summary>
    /// Seconds the loading panel stays up; Update turns isLoading off once this reaches 0.
    /// </summary>
    public float loadingTimer;
    public GameObject loadingPanel;
    private float collisionCounter;
    public Image CImage;
    public bool isLoading=true;
    public float camTimer = 5;
    public GameObject[] playerCars;
    public int carIndex;
    public bool startGame;
    public bool once = true;
    public GameObject canvasGO;
    public float score;
    public Text scoreText;
    private float levelTimeElapsed;
    private bool scoreCounted;
    public static GameplayManager instance;
    public int passengerCount;
    public int adCounter;
    public bool canShowAdOnCondition;
    private bool canRemoveAds;
    public Animator pauseAnimator;
    private bool gamePause;
    private bool conditionForAds, adsOnceFail, adsOnceComplete;
    public GameObject pickSpot;
    public bool passengersOnBus;
    public Animator selectControlsAnimator, controlButtonsAnimator;
    
    public GameObject ArrowBtn, TiltBtn, SteeringBtn;
    /// <summary>
    /// 1 for buttons, 2 for tilt, 3 for steering wheel, as set by the three choice buttons; it
    /// stays 0 until one is pressed and is read by ShowControls.
    /// </summary>
    private int controlType;

    // Use this for initialization
    void Start()
    {

        // The first instance to start wins; a later one leaves the static reference pointing at
        // the earlier object.
        if (instance == null)
        {
            instance = this;
        }

        canShowAdOnCondition = true;
        // Static flags keep their values across scene loads, so without these resets a restarted
        // level would begin already failed or reached.
        _isReached = false;
        PointSystem.missionFailed = false;
        WaterDestroyer.missionFailed = false;
        RCCCarControllerV2.collisionCounter = 0;
        isLoading = true;
        loadingPanel.SetActive(true);
        actionCam.SetActive(false);
        isMissionComplete = false;
        pickCam.SetActive(false);
        mainCam.SetActive(true);
        carIndex = PlayerPrefs.GetInt("Car");
        // Car defaults to 0 when unset; an index past playerCars throws here.
        playerCars[carIndex].SetActive(true);

        canvasGO = GameObject.Find("RCCCanvas");

        HL1 = GameObject.FindGameObjectWithTag("HL1");
        HL2 = GameObject.FindGameObjectWithTag("HL2");

        // These reassignments replace the tag lookups above: the selected car must keep its
        // headlight pair as the first two children of its sixth child, or GetChild throws.
        HL1 = playerCars[carIndex].transform.GetChild(5).GetChild(0).gameObject;
        HL2 = playerCars[carIndex].transform.GetChild(5).GetChild(1).gameObject;

        HL1.GetComponent<Light>().enabled = false;
        HL2.GetComponent<Light>().enabled = false;

        LeftIndicator = GameObject.FindGameObjectWithTag("LeftIndicator");
        RightIndicator = GameObject.FindGameObjectWithTag("RightIndicator");

        // Indicators use the same fixed layout: the seventh child's first child is the right
        // indicator and its second child is the left.
        RightIndicator = playerCars[carIndex].transform.GetChild(6).GetChild(0).gameObject;
        LeftIndicator = playerCars[carIndex].transform.GetChild(6).GetChild(1).gameObject;

        IndicatorSound.SetActive(false);
        HornSound.SetActive(false);

        LeftIndicator.GetComponent<Light>().enabled = false;
        RightIndicator.GetComponent<Light>().enabled = false;

        Time.timeScale = 1;
        pausePanel.SetActive(false);
        completePanel.SetActive(false);
        failPanel.SetActive(false);
        // GameObject.Find returns only active objects, so activating the panel above is what lets
        // this lookup find it by name.
        loadingPanel = GameObject.Find("loadingScreenPanel");
        // DayWeather runs one second later and needs WeatherDayManager.instance to be set by then.
        Invoke("DayWeather", 1f);
		// The Ads Off key reads 0 when unset, so ads run until a nonzero value is stored.
		if(PlayerPrefs.GetInt("Ads Off") == 0)
		{
			admob.Admob.Instance().removeBanner("defaultBanner");
			if (Application.loadedLevelName != "CarSelection")
			{
				admob.Admob.Instance().loadInterstitial();
				// If the requested interstitial is not ready yet, a StartApp ad is shown instead;
				// either way a top banner follows.
				if (admob.Admob.Instance().isInterstitialReady())
				{
					admob.Admob.Instance().showInterstitial();
					admob.Admob.Instance().loadInterstitial();
				}
				else
				{
					StartApp.StartAppWrapper.loadAd();
					StartApp.StartAppWrapper.showAd();
				}
				admob.Admob.Instance().showBannerRelative(admob.AdSize.IABBanner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
			}
		}        
    }

    private void DayWeather()
    {
        WeatherDayManager.instance.DecideWeather();
        WeatherDayManager.instance.DecideTimeOfDay();
    }

    // Update is called once per frame
    void Update()
    {

        // Keyboard shortcuts that set the same flag pairs as the control buttons: A gives buttons,
        // B gives tilt and C gives steering wheel.
        if (Input.GetKeyUp(KeyCode.A))
        {
            playerCars[carIndex].GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
            playerCars[carIndex].GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            Debug.Log("Buttons");
        }
        if (Input.GetKeyUp(KeyCode.B))
        {
            playerCars[carIndex].GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
            playerCars[carIndex].GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            Debug.Log("Acce");
        }
        if (Input.GetKeyUp(KeyCode.C))
        {
            playerCars[carIndex].GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
            playerCars[carIndex].GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
            Debug.Log("Steer");
        }

        // The panel is forced on each frame until loadingTimer runs out. Then the Hide Loading
        // animation removes it, the camera height is set, and the banner is swapped once, guarded
        // by canRemoveAds.
        if (isLoading)
        {
            loadingPanel.SetActive(true);
            loadingTimer -= Time.deltaTime;

            if(loadingTimer <= 0)
            {
                isLoading = false;
                loadingPanel.GetComponent<Animator>().SetTrigger("Hide Loading");
                mainCam.GetComponent<RCCCarCamera>().height = 4f;
                if (!canRemoveAds)
                {

                    if (PlayerPrefs.GetInt("Ads Off") == 0)
                    {
                        admob.Admob.Instance().removeBanner("defaultBanner");
                        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
                        canRemoveAds = true;
                    }
                }
            }
        }

        // This is a separate check rather than an else, so the frame that ends loading already
        // runs the gameplay block.
        if (!isLoading)
        {

            collisionCounter = RCCCarControllerV2.collisionCounter;
            // Five collisions fill the gauge: 3 collisions give 3 / 5 = 0.6.
            CImage.fillAmount = collisionCounter / 5f;
            levelTimeElapsed -= Time.deltaTime;
            canvasGO.GetComponent<Canvas>().enabled = true;

			// Any of three sources fails the level: this clock's flag or the static flags of
			// PointSystem and WaterDestroyer. adsOnceFail lets the ad fire only once, while the
			// car is made kinematic and the panel is shown on every frame after.
			if (isMissionFailed || PointSystem.missionFailed || WaterDestroyer.missionFailed)
            {
                if (!adsOnceFail)
                {
                   
                    conditionForAds = true;
                    adsOnceFail = true;
                    ShowAdsOnFailCondition();
                }

                FindObjectOfType<RCCCarControllerV2>().GetComponent<Rigidbody>().isKinematic = true;
                failPanel.SetActive(true);
            }

            // Completion stops the clock, and MissionOn must also be set for time to run.
            if (!isMissionComplete)
            {
                if (MissionOn)
                {
                    timer -= Time.deltaTime;
                    min = Mathf.Floor(timer / 60);
                    // Example: a timer of 119.7 gives min 1 and sec 59.7. The {1:00} format would
                    // round that to 60, so the clamp to 59 shows 1:59 instead of 1:60.
                    sec = timer % 60;
                    if (sec > 59)
                        sec = 59;


                    // This only sets the flag; the failure check above handles it on the next
                    // frame.
                    if (timer <= 0)
                    {
                        isMissionFailed = true;
                    }

                    timerText.text = string.Format("{0:0}:{1:00}", min, sec);
                }
            }
        }

        // MissionComplete runs again on every frame after completion, re-showing the panel and
        // rewriting the unlock flag, while adsOnceComplete limits the ad to one.
        if(isMissionComplete)
        {
            MissionComplete();
            if(!adsOnceComplete)
            {
                adsOnceComplete = true;
                conditionForAds = true;
                ShowAdsOnCompleteCondition();
            }
        }
			
        // Called on every frame, including during loading and after failure, so the blink keeps
        // running.
        Indicators();

    }

    private void ShowAdsOnCompleteCondition()
    {
        // Callers set conditionForAds right before calling; clearing it here means a call without
        // a fresh set does nothing.
        if(conditionForAds)
        {
            conditionForAds = false;
            CheckAdConditionPauseComplete();
        }
    }
    private void ShowAdsOnFailCondition()
    {
        if(conditionForAds)
        {
            conditionForAds = false;
            CheckAdConditionForFail();
        }
    }

    /// <summary>
    /// Used for both pause and completion: it advances the ad rotation, then replaces the banner
    /// with a medium rectangle at the middle left.
    /// </summary>
    public void CheckAdConditionPauseComplete()
    {
        if (PlayerPrefs.GetInt("Ads Off") == 0)
        {
            DecideAdCondition();
            admob.Admob.Instance().removeBanner("defaultBanner");
            admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
        }
    }
    /// <summary>
    /// Same steps as CheckAdConditionPauseComplete, reached from the failure path.
    /// </summary>
    public void CheckAdConditionForFail()
    {
        if (PlayerPrefs.GetInt("Ads Off") == 0)
        {
            DecideAdCondition();
            admob.Admob.Instance().removeBanner("defaultBanner");
            admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
        }
    }

    private void DecideAdCondition()
    {
        // The counter lives on SoundManager.instance, not in this object's adCounter field.
        // Example, starting from 0: pause, fail, then complete give 1, 2 and 3, so the first two
        // use the pause/complete order and the third uses the fail order and resets the count to
        // 0.
        SoundManager.instance.adCounter++;
       
        
        if (SoundManager.instance.adCounter == 1 || SoundManager.instance.adCounter == 2)
        {
            ShowAdOnCompletePause();
        }
        else if (SoundManager.instance.adCounter == 3)
        {
            SoundManager.instance.adCounter = 0;
            ShowAdOnFail();
            IndicatorSound.SetActive(false);
        }
    }

    private void ShowAdOnCompletePause()
    {
        
        // Providers are tried in the order Vungle, Heyzap, AdMob, Unity Ads, with StartApp as the
        // fallback; after a Vungle or AdMob ad, the next one is requested right away.
        if (Vungle.isAdvertAvailable("DEFAULT90672"))
        {
            Vungle.playAd("DEFAULT90672");
            Vungle.loadAd("DEFAULT90672");
        }
        else if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
        }
        else if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            StartApp.StartAppWrapper.loadAd();
            StartApp.StartAppWrapper.showAd();
        }
    }
    private void ShowAdOnFail()
    {
        
        // Same chain as ShowAdOnCompletePause, except Heyzap is tried before Vungle.
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
        }
        else if (Vungle.isAdvertAvailable("DEFAULT90672"))
        {
            Vungle.playAd("DEFAULT90672");
            Vungle.loadAd("DEFAULT90672");
        }
        else if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            StartApp.StartAppWrapper.loadAd();
            StartApp.StartAppWrapper.showAd();

        }
    }


    /// <summary>
    /// Fires once at the pick spot: the car is frozen, the pick camera takes over and this trigger
    /// turns itself off so it can't fire again; pick() releases the car.
    /// </summary>
    private void OnTriggerEnter(Collider car)
    {
        if (car.tag == "Player")
        {
            _isReached = true;
            playerCars[carIndex].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll ;
            pickCam.SetActive(true);
            mainCam.SetActive(false);
            this.GetComponent<BoxCollider>().enabled = false;
            pickSpot.SetActive(false);
            StartCoroutine(pick());
            
            passengersOnBus = true;
            // Levels without a RoadBlockerScript skip this; otherwise the train trigger's collider
            // is switched on only after the pickup.
            if(RoadBlockerScript.instance != null)
            {
                RoadBlockerScript.instance.trainTrigger.GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    public IEnumerator pick()
    {
        // WaitForSeconds uses scaled time, so pausing during the pickup extends the five seconds.
        yield return new WaitForSeconds(5);
        mainCam.SetActive(true);
        pickCam.SetActive(false);
        playerCars[carIndex].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }

    /// <summary>
    /// Unlock flags exist only for scenes named 01 to 10; any other scene earns cash without
    /// setting a flag.
    /// </summary>
    void MissionComplete()
    {
        completePanel.SetActive(true);
        
        if (!scoreCounted)
        {
            int tempScore = (int)(500 - levelTimeElapsed);
            score = tempScore;
            scoreText.text = "CASH EARNED : $ " + score;
            // Added to the coins that the garage spends, only once per level thanks to scoreCounted.
            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") + tempScore);
            scoreCounted = true;
        }

        if (Application.loadedLevelName == "01")
        {
            PlayerPrefs.SetInt("Level01", 1);
        }
        if (Application.loadedLevelName == "02")
        {
            PlayerPrefs.SetInt("Level02", 1);
        }
        if (Application.loadedLevelName == "03")
        {
            PlayerPrefs.SetInt("Level03", 1);
        }
        if (Application.loadedLevelName == "04")
        {
            PlayerPrefs.SetInt("Level04", 1);
        }
        if (Application.loadedLevelName == "05")
        {
            PlayerPrefs.SetInt("Level05", 1);
        }
        if (Application.loadedLevelName == "06")
        {
            PlayerPrefs.SetInt("Level06", 1);
        }
        if (Application.loadedLevelName == "07")
        {
            PlayerPrefs.SetInt("Level07", 1);
        }
        if (Application.loadedLevelName == "08")
        {
            PlayerPrefs.SetInt("Level08", 1);
        }
        if (Application.loadedLevelName == "09")
        {
            PlayerPrefs.SetInt("Level09", 1);
        }
        if (Application.loadedLevelName == "10")
        {
            PlayerPrefs.SetInt("Level10", 1);
        }
    }

    public void Pause()
    {
        SoundManager.instance.click.Play();
        // One button both pauses and resumes, and the two checks below see the new value.
        isPause = !isPause;
        if (isPause)
        {
            pausePanel.SetActive(true);
            if(PlayerPrefs.GetInt("Ads Off") == 0)
            {
                conditionForAds = true;
                ShowAdsOnCompleteCondition();
            }
            // With timeScale at 0, deltaTime is 0, so the mission clock, loading countdown,
            // indicator blink and pickup wait all stop.
            Time.timeScale = 0;

        }

        if (!isPause)
        {
            // Time resumes before the panel animation plays, and DisablePause waits in real time
            // for the half-second hide before deactivating the panel.
            Time.timeScale = 1;
            pauseAnimator.SetTrigger("Hide Pause");
            StartCoroutine(DisablePause());

            if (PlayerPrefs.GetInt("Ads Off") == 0)
            {
                admob.Admob.Instance().removeBanner("defaultBanner");
                admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
            }
        }
    }
    
    IEnumerator DisablePause()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        pausePanel.SetActive(false);
    }


    public void RestartGame()
    {
        SoundManager.instance.click.Play();
        Application.LoadLevel(Application.loadedLevel);// This loads the current Level
    }
    public void next()
    {
        SoundManager.instance.click.Play();
        Application.LoadLevel("Levelselection");
    }
    public void mainMenu()
    {
        SoundManager.instance.click.Play();
        Application.LoadLevel("mainMenu");
    }

    IEnumerator MissionCompleteRotation()
    {
        // Hides the gameplay canvas and shows the action camera for five seconds. It then marks
        // completion so Update takes the completion path, and also calls MissionComplete once
        // directly.
        canvasGO.GetComponent<Canvas>().enabled = false;
        actionCam.SetActive(true);
        mainCam.SetActive(false);
        yield return new WaitForSeconds(5);
        canvasGO.GetComponent<Canvas>().enabled = true;
        isMissionComplete = true;
        MissionComplete();
    }
    void Indicators()
    {
        // toggle flips every 0.5 s, giving a one-second blink: lit for half a second, then dark
        // for the next half.
        indTimer -= Time.deltaTime;
        if (indTimer <= 0)
        {
            toggle = !toggle;
            indTimer = 0.5f;
        }
        // While on, only the selected side lights up; the dark phase turns both lights off and
        // silences the indicator sound.
        if (toggle)
        {
            if (isLeft)
            {
                LeftIndicator.GetComponent<Light>().enabled = true;
                IndicatorSound.SetActive(true);
            }
            if (isRight)
            {
                RightIndicator.GetComponent<Light>().enabled = true;
                IndicatorSound.SetActive(true);
            }
        }
        if (!toggle)
        {
            LeftIndicator.GetComponent<Light>().enabled = false;
            RightIndicator.GetComponent<Light>().enabled = false;
            IndicatorSound.SetActive(false);
        }

    }
    public void leftIndicaors()
    {
        // Left and right exclude each other, and pressing the active side again turns it off.
        isLeft = !isLeft;
        isRight = false;
    }

    public void rightIndicatorss()
    {
        isRight = !isRight;
        isLeft = false;
    }
    public void HeadLight()
    {
        isHeadLight = !isHeadLight;
        if (isHeadLight)
        {
            HL1.GetComponent<Light>().enabled = true;
            HL2.GetComponent<Light>().enabled = true;
        }

        if (!isHeadLight)
        {
            HL1.GetComponent<Light>().enabled = false;
            HL2.GetComponent<Light>().enabled = false;
        }
    }

    public void Horn()
    {
        // The horn object stays active for 0.8 s, and then horncheck deactivates it.
        HornSound.SetActive(true);
        StartCoroutine(horncheck());
    }
    public IEnumerator horncheck()
    {
        yield return new WaitForSeconds(0.8f);
        HornSound.SetActive(false);
    }

    public void ButtonControls()
    {
        // Applied immediately: the enlarged 1.05 button marks the choice, the others shrink to
        // 0.85, and controlType is recorded for ShowControls.
        playerCars[carIndex].GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
        playerCars[carIndex].GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        SteeringBtn.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
        ArrowBtn.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        TiltBtn.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
        controlType = 1;
        SoundManager.instance.click.Play();

    }

    public void TiltControls()
    {
        playerCars[carIndex].GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
        playerCars[carIndex].GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        SteeringBtn.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
        ArrowBtn.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
        TiltBtn.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        controlType = 2;
        SoundManager.instance.click.Play();
    }
   

    public void SteerControls()
    {
        // Only records the choice and highlights the button; the steering-wheel flags are applied
        // in ShowControls after Okay is pressed.
        controlType = 3;
        SteeringBtn.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        ArrowBtn.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
        TiltBtn.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
        SoundManager.instance.click.Play();
    }

    public void OkayButton()
    {
        selectControlsAnimator.SetTrigger("Hide Select Controls");
        StartCoroutine(ShowControls());
        SoundManager.instance.click.Play();
    }


    IEnumerator ShowControls()
    {
        // Waits half a second in real time for the Hide Select Controls animation. Only type 3
        // needs applying here, since button and tilt modes were set when chosen.
        yield return new WaitForSecondsRealtime(0.5f);
        if (controlType == 3)
        {
            playerCars[carIndex].GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
            playerCars[carIndex].GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
        }
        controlButtonsAnimator.SetTrigger("Show Control Buttons");
    }
}
