/*
 * Runs one gameplay scene. Awake reads the static choices left by mainmenu (level, bus, control
 * scheme, sound setting, time limit) to pick a skybox, place and enable the chosen bus at its
 * level's start point, and enable that level. Update counts the time limit down while the controls
 * object is active, shows it as minutes and seconds, and calls Failfunc once it reaches zero
 * unless the complete panel is already up. Pause, complete and fail each show a panel, pause
 * audio, hide the timer and schedule a delayed ad call through Invoke. Resume, next, home and
 * restart undo that state and leave or reload the scene. Each state change sets all five
 * API_Manager flags together, with at most one of them on.
 */
using UnityEngine;
using UnityEngine.UI;

public class gamePlay : MonoBehaviour
{
    /// <summary>
    /// Indexed by mainmenu.currentlevel - 1, so element 0 belongs to level 1.
    /// </summary>
    public GameObject[] levels;
    /// <summary>
    /// Same 1-based level indexing as levels; each entry's transform supplies the bus's start
    /// position and rotation.
    /// </summary>
    public GameObject[] PositionsPer_Levels;
    /// <summary>
    /// Indexed by mainmenu.currentBus; every entry must carry an RCCCarControllerV2, which Awake
    /// configures.
    /// </summary>
    public GameObject[] buses;
    /// <summary>
    /// Its active state gates the countdown: Pausefunc deactivates it and resume reactivates it.
    /// </summary>
    public GameObject controls;
    public GameObject parkingImage;
    public GameObject rcccamera;
    public GameObject map_Offroad;
    public int[] No_of_Passenger_Per_Level;
    public int count;
    public Sprite parkingIcon;
    /// <summary>
    /// Cycles 0, 1, 2 in SwtichCam and starts at 0, the view with both extra cameras off.
    /// </summary>
    private int camNo;
    public AudioClip hornsound1;
    public AudioClip hornsound2;
    public AudioClip hornsound3;
    /// <summary>
    /// Hidden by complete, pause and fail, and shown again by resume.
    /// </summary>
    public GameObject timeObj;

    [Header("Skyboxes")]
    public Material day_sky;
    public Material evening_sky;
    public Material rainy_sky;

    [Header("Pannels")]
    public GameObject PauseP;
    public GameObject CompP;
    public GameObject FailP;

    /// <summary>
    /// One-shot guards for fAds and cAds, reset to true in Awake, so each fires once per scene
    /// load.
    /// </summary>
    bool failadsbool;
    bool compadsbool;

    public Text crntTime;

    /// <summary>
    /// Seconds remaining, copied from mainmenu.currentTime so the countdown never changes the
    /// static value.
    /// </summary>
    private float LevelTime;
    public static gamePlay inst;

    void Awake()
    {
        LevelTime = mainmenu.currentTime;

        failadsbool = true;
        compadsbool = true;

        // Skybox by level: 1, 4 and 7 get day; 2, 5, 8 and 10 get evening; 3, 6 and 9 get rainy.
        // Only rainy enables the camera's first child. A level outside 1–10 leaves both the skybox
        // and the child as they were.
        if (mainmenu.currentlevel == 1 || mainmenu.currentlevel == 4 || mainmenu.currentlevel == 7)
        {
            RenderSettings.skybox = day_sky;
            rcccamera.transform.GetChild(0).gameObject.SetActive(false);
        }
        if (mainmenu.currentlevel == 2 || mainmenu.currentlevel == 5 || mainmenu.currentlevel == 10 || mainmenu.currentlevel == 8)
        {
            RenderSettings.skybox = evening_sky;
            rcccamera.transform.GetChild(0).gameObject.SetActive(false);
        }
        if (mainmenu.currentlevel == 3 || mainmenu.currentlevel == 6 || mainmenu.currentlevel == 9)
        {
            RenderSettings.skybox = rainy_sky;
            rcccamera.transform.GetChild(0).gameObject.SetActive(true);
        }
        count = 0;
        // Converts the 1-based level to an array index, so level 3 uses PositionsPer_Levels[2] and
        // levels[2]. currentlevel must be between 1 and the array lengths.
        buses[mainmenu.currentBus].transform.position = PositionsPer_Levels[mainmenu.currentlevel - 1].transform.position;
        buses[mainmenu.currentBus].transform.rotation = PositionsPer_Levels[mainmenu.currentlevel - 1].transform.rotation;
        buses[mainmenu.currentBus].SetActive(true);
        levels[mainmenu.currentlevel - 1].SetActive(true);

        // controlint 2 turns on wheel steering and 3 turns on accelerometer steering. 1 and every
        // other value, including the static default 0, clear both flags.
        if (mainmenu.controlint == 1)
        {
            buses[mainmenu.currentBus].GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            buses[mainmenu.currentBus].GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
        }
        else if (mainmenu.controlint == 2)
        {
            buses[mainmenu.currentBus].GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
            buses[mainmenu.currentBus].GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
        }
        else if (mainmenu.controlint == 3)
        {
            buses[mainmenu.currentBus].GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            buses[mainmenu.currentBus].GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
        }
        else
        {
            buses[mainmenu.currentBus].GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            buses[mainmenu.currentBus].GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
        }



        inst = this;
        // A stored 0 means sound on, and a missing key reads as 0, so sound is on by default.
        // AudioListener.pause mirrors this flag.
        mainmenu.isSound = (PlayerPrefs.GetInt("sound", 0) == 0) ? true : false;
        AudioListener.pause = !mainmenu.isSound;
        map_Offroad.SetActive(true);
        AdsManager.Instance.HideBanner();

        API_Manager.instance.showExitApi(false);
        API_Manager.instance.showMenuApi(false);
        API_Manager.instance.showCompleteApi(false);
        API_Manager.instance.showFailApi(false);
        API_Manager.instance.showPauseApi(false);
    }

    void Update()
    {

        print("level time:" + LevelTime);
        print("Modeee" + mainmenu.modeint);

        // Example: LevelTime 95.4 gives minutes 1 and seconds 35, which "{00:00}:{01:00}" formats
        // as "01:35".
        int minutes = Mathf.FloorToInt(LevelTime / 60);
        int seconds = Mathf.FloorToInt(LevelTime - minutes * 60);

        crntTime.text = string.Format("{00:00}:{01:00}", minutes, seconds);

        // Runs only while controls are shown, so a pause stops it at once. The value can end
        // slightly below zero on the last frame.
        if (controls.activeSelf && LevelTime > 0)
        {
            LevelTime -= Time.deltaTime;
        }

        // Repeats every frame while time is out and no completion is shown. fAds's flag keeps the
        // fail ad to one call.
        if (LevelTime <= 0 && !CompP.activeSelf)
        {
            Failfunc();
        }

    }

    /// <summary>
    /// Needs an AudioSource on this object. Buses 0, 1 and 2 get their own clip, and any other
    /// index falls back to hornsound1.
    /// </summary>
    public void hornsoundfunc()
    {
        if (mainmenu.currentBus == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(hornsound1, 1.0f);
        }
        else if (mainmenu.currentBus == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(hornsound2, 1.0f);
        }
        else if (mainmenu.currentBus == 2)
        {
            GetComponent<AudioSource>().PlayOneShot(hornsound3, 1.0f);
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(hornsound1, 1.0f);
        }

    }

    /// <summary>
    /// Each press advances 0→1→2→0: 0 hides both PlayerBus cameras, 1 shows the side camera, 2
    /// shows the top camera. The first press after load gives 1.
    /// </summary>
    public void SwtichCam()
    {
        camNo++;
        if (camNo > 2)
        {
            camNo = 0;
        }

        switch (camNo)
        {
            case 0:
                PlayerBus.inst.sideCam.SetActive(false);
                PlayerBus.inst.upCam.SetActive(false);
                break;
            case 1:
                PlayerBus.inst.sideCam.SetActive(true);
                PlayerBus.inst.upCam.SetActive(false);
                break;
            case 2:
                PlayerBus.inst.sideCam.SetActive(false);
                PlayerBus.inst.upCam.SetActive(true);
                break;

            default:
                PlayerBus.inst.sideCam.SetActive(false);
                PlayerBus.inst.upCam.SetActive(false);
                break;
        }
    }

    public void CompeleteFunc()
    {
        CompP.SetActive(true);
        AudioListener.pause = true;

        if (mainmenu.modeint == 0)
        {
            // Progress per mode: modeint 0 writes "leveloffroad" and 1 writes "levelcity". The
            // value only rises; a stored 3 stays 3 when level 2 is finished. mainmenu enables
            // buttons 0 through the stored value, so finishing level n opens the button after it.
            if (mainmenu.currentlevel >= PlayerPrefs.GetInt("leveloffroad"))
            {
                PlayerPrefs.SetInt("leveloffroad", mainmenu.currentlevel);
            }
        }
        else if (mainmenu.modeint == 1)
        {
            if (mainmenu.currentlevel >= PlayerPrefs.GetInt("levelcity"))
            {
                PlayerPrefs.SetInt("levelcity", mainmenu.currentlevel);
            }
        }
        timeObj.SetActive(false);

        API_Manager.instance.showExitApi(false);
        API_Manager.instance.showMenuApi(false);
        API_Manager.instance.showCompleteApi(true);
        API_Manager.instance.showFailApi(false);
        API_Manager.instance.showPauseApi(false);

        // Invoke runs on scaled time after one second. cAds then grants the reward once.
        Invoke("cAds", 1);
    }

    /// <summary>
    /// Removing controls halts the countdown immediately. Time itself freezes only when pAds runs a
    /// second later.
    /// </summary>
    public void Pausefunc()
    {
        PauseP.SetActive(true);
        controls.SetActive(false);
        AudioListener.pause = true;

        API_Manager.instance.showPauseApi(true);
        API_Manager.instance.showExitApi(false);
        API_Manager.instance.showMenuApi(false);
        API_Manager.instance.showCompleteApi(false);
        API_Manager.instance.showFailApi(false);

        timeObj.SetActive(false);
        Invoke("pAds", 1);
    }

    public void Failfunc()
    {

        FailP.SetActive(true);
        AudioListener.pause = true;

        API_Manager.instance.showFailApi(true);
        API_Manager.instance.showExitApi(false);
        API_Manager.instance.showMenuApi(false);
        API_Manager.instance.showCompleteApi(false);
        API_Manager.instance.showPauseApi(false);

        timeObj.SetActive(false);
        Invoke("fAds", 1);
    }

    /// <summary>
    /// The first call per scene adds 250 to "coins" (a missing key reads as 0), shows the
    /// completion ad and the banner, then clears its flag.
    /// </summary>
    void cAds()
    {
        if(compadsbool){
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 250);
            AdsManager.Instance.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial();
            AdsManager.Instance.ShowBannerAtTopLeft();            

            compadsbool = false;
        }
    }

    /// <summary>
    /// No guard, so every pause shows the ad. timeScale 0 is set last and freezes physics and
    /// scaled timers until resume, next, home or restart sets it back to 1.
    /// </summary>
    void pAds()
    {
        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
        AdsManager.Instance.ShowBannerAtTopLeft();

        Time.timeScale = 0;
    }

    /// <summary>
    /// Same one-shot pattern as cAds, without a reward, so repeated Failfunc calls show the fail ad
    /// once.
    /// </summary>
    void fAds()
    {
        if (failadsbool)
        {
            AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
            AdsManager.Instance.ShowBannerAtTopLeft();            

            failadsbool = false;
        }
    }

    /// <summary>
    /// Rereads the sound preference instead of simply unpausing audio, so a player who muted the
    /// game stays muted after resuming.
    /// </summary>
    public void resume()
    {
        // A resume within the second after Pausefunc drops its pending pAds, which would freeze
        // time again.
        CancelInvoke("pAds");
        Time.timeScale = 1;
        mainmenu.isSound = (PlayerPrefs.GetInt("sound", 0) == 0) ? true : false;
        AudioListener.pause = !mainmenu.isSound;
        controls.SetActive(true);
        timeObj.SetActive(true);
        PauseP.SetActive(false);

        API_Manager.instance.showExitApi(false);
        API_Manager.instance.showMenuApi(false);
        API_Manager.instance.showCompleteApi(false);
        API_Manager.instance.showFailApi(false);
        API_Manager.instance.showPauseApi(false);

        AdsManager.Instance.HideBanner();
    }

    /// <summary>
    /// timeScale is reset because pAds may have frozen it. levleselect makes mainmenu.Start open
    /// the level list for the current modeint instead of the main panel.
    /// </summary>
    public void next()
    {
        Time.timeScale = 1;
        mainmenu.levleselect = true;

        API_Manager.instance.showExitApi(false);
        API_Manager.instance.showMenuApi(false);
        API_Manager.instance.showCompleteApi(false);
        API_Manager.instance.showFailApi(false);
        API_Manager.instance.showPauseApi(false);

        Application.LoadLevel(1);       
    }

    /// <summary>
    /// Loads scene index 0 with normal time restored.
    /// </summary>
    public void home()
    {
        Time.timeScale = 1;

        Application.LoadLevel(0);

        API_Manager.instance.showExitApi(false);
        API_Manager.instance.showMenuApi(false);
        API_Manager.instance.showCompleteApi(false);
        API_Manager.instance.showFailApi(false);
        API_Manager.instance.showPauseApi(false);
    }

    /// <summary>
    /// Reloads this scene. Awake rereads the unchanged statics, so the same level and bus start
    /// again with the full time limit from mainmenu.currentTime.
    /// </summary>
    public void restart()
    {
        Time.timeScale = 1;
        mainmenu.isSound = (PlayerPrefs.GetInt("sound", 0) == 0) ? true : false;
        AudioListener.pause = !mainmenu.isSound;

        API_Manager.instance.showExitApi(false);
        API_Manager.instance.showMenuApi(false);
        API_Manager.instance.showCompleteApi(false);
        API_Manager.instance.showFailApi(false);
        API_Manager.instance.showPauseApi(false);

        Application.LoadLevel(Application.loadedLevel);
    }


}
