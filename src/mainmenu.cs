/*
 * Drives the menu scene's panel flow: main, bus selection, mode, one level list per mode,
 * settings, quit and not-enough-coins. It writes the statics that gamePlay reads after the scene
 * change: currentBus, modeint, currentlevel, currentTime, controlint and isSound. Start restores
 * the previewed bus, opens a level list directly when levleselect is set, hides lock buttons,
 * enables level buttons from PlayerPrefs and applies the saved sound setting. Buttons dispatches
 * on a string name from UI events, and "back" steps back one panel depending on which panel is
 * active. A player previews and picks a bus, picks a mode, then a level; levelselection or
 * levelselectionCity sets the time limit and loads scene 2 or 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class mainmenu : MonoBehaviour
{

    //First Panel
    public GameObject mainPanel;

    /// <summary>
    /// 0 is set by modeSelectionOffroad and 1 by modeSelectionCity. It chooses which level list
    /// Start reopens and which progress key gamePlay raises.
    /// </summary>
    public static int modeint;
    /// <summary>
    /// Index into busesrola here and into gamePlay.buses. Being static, it survives scene loads and
    /// starts at 0.
    /// </summary>
    public static int currentBus;

    //Second Panel
    public GameObject BusSelectionPanel;
    public GameObject ModePanel;

    //Third Panel
    public GameObject LevelSelectionPanelCity;
    public GameObject LevelSelectionPanelOff;

    //exit panel
    public GameObject quitPanel;

    //Settings Panel
    public GameObject settingPanel;

    public GameObject notEnoughCoinsPanel;

    // loding screen;
    public GameObject LoadingScreenPanel;

    //Sound On->
    public GameObject soundBtn;
    public Text TotalCoins;
    /// <summary>
    /// Indexed by index, which wraps over 0–2, so it needs at least three entries.
    /// </summary>
    public List<int> BusPrices;
    //Right or Left Buttons
    public GameObject rightButton;
    public GameObject LeftButton;
    /// <summary>
    /// The bus being previewed, kept within 0–2 by leftRight and committed to currentBus by
    /// Carselection.
    /// </summary>
    public int index;
    /// <summary>
    /// True means sound on. It is stored inverted under "sound": 0 for on, 1 for off.
    /// </summary>
    public static bool isSound;
    public AudioSource audio;

    //Buy or Play play
    public GameObject playButtonBus;
    public GameObject BuyButton;
    public Text ScoreText;
    public AudioClip Buttonaudiclip;
    /// <summary>
    /// Time limit in seconds for the chosen level, read once by gamePlay.Awake.
    /// </summary>
    public static float currentTime;
    public Sprite[] soundONOff;
    public GameObject lvlsoff;
    public GameObject lvlsCity;

    public GameObject lockButton1;
    public GameObject lockButton2;

    public GameObject Buses;
    public GameObject[] busesrola;
    /// <summary>
    /// Set by gamePlay.next, then read and cleared by Start.
    /// </summary>
    public static bool levleselect;
    public static bool modeselect;
    /// <summary>
    /// 1-based level number, used by gamePlay as an array index minus one.
    /// </summary>
    public static int currentlevel = 0;
    public static mainmenu instance;

    void Start()
    {
        // Ensures normal time on arrival. Keeping the screen awake applies for the whole app.
        Time.timeScale = 1;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        instance = this;
        index = 0;

        API_Manager.instance.showExitApi(false);
        API_Manager.instance.showMenuApi(true);
        API_Manager.instance.showCompleteApi(false);
        API_Manager.instance.showFailApi(false);
        API_Manager.instance.showPauseApi(false);

        // Hides every preview, then shows currentBus, so busesrola must be longer than currentBus.
        // Syncing index makes leftRight continue from that bus.
        foreach (GameObject b in busesrola)
        {
            b.SetActive(false);
        }
        busesrola[currentBus].SetActive(true);
        index = currentBus;

        print("currentBus is:" + currentBus);

        // Returning from a finished level skips the main panel and opens the list for the last
        // mode played.
        if (levleselect)
        {
            mainPanel.SetActive(false);
            BusSelectionPanel.SetActive(false);
            if (modeint == 0)
            {
                LevelSelectionPanelCity.SetActive(false);
                LevelSelectionPanelOff.SetActive(true);
            }
            else
            {
                LevelSelectionPanelOff.SetActive(false);
                LevelSelectionPanelCity.SetActive(true);
            }

            API_Manager.instance.showExitApi(false);
            API_Manager.instance.showMenuApi(false);
            API_Manager.instance.showCompleteApi(false);
            API_Manager.instance.showFailApi(false);
            API_Manager.instance.showPauseApi(false);


            AdsManager.Instance.ShowBannerAtTopLeft();
        }
        else
        {
            mainPanel.SetActive(true);
        }

        print("modeint" + modeint);

        if (PlayerPrefs.GetInt("Bus1") == 1)
        {
            lockButton1.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus2") == 1)
        {
            lockButton2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus3") == 1)
        {
            lockButton2.SetActive(false);
        }
        // A missing "coins" key shows 0 in both texts.
        ScoreText.text = PlayerPrefs.GetInt("coins").ToString();
        TotalCoins.text = PlayerPrefs.GetInt("coins", 0).ToString();

        isSound = (PlayerPrefs.GetInt("sound", 0) == 0) ? true : false;
        if (isSound)
        {
            soundBtn.GetComponent<Image>().sprite = soundONOff[0];
        }
        else
        {
            soundBtn.GetComponent<Image>().sprite = soundONOff[1];
            print("sound off");
        }
        AudioListener.pause = !isSound;

        // Bus 0 is always marked owned, so leftRight offers Play rather than Buy for it.
        PlayerPrefs.SetInt("Bus0", 1);

        // A stored value n enables children 0 through n, capped by the child count. For example,
        // leveloffroad 3 opens four buttons, and a fresh install opens only the first.
        for (int i = 0; i <= PlayerPrefs.GetInt("leveloffroad") && i < lvlsoff.transform.childCount; i++)
        {
            lvlsoff.transform.GetChild(i).GetComponent<Button>().interactable = true;
        }

        for (int i = 0; i <= PlayerPrefs.GetInt("levelcity") && i < lvlsCity.transform.childCount; i++)
        {
            lvlsCity.transform.GetChild(i).GetComponent<Button>().interactable = true;
        }

        // Cleared so that a later arrival, such as through gamePlay.home, opens the main panel.
        levleselect = false;

        AdsManager.Instance.ShowBannerAtTopLeft();
    }

    /// <summary>
    /// "play" and "setting" are separate ifs, and "back" starts the else-if chain; each name
    /// matches exactly one branch.
    /// </summary>
    public void Buttons(string btn_name)
    {
        if (btn_name == "play")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0f);
            BusSelectionPanel.SetActive(true);
            mainPanel.SetActive(false);

            

                API_Manager.instance.showExitApi(false);
                API_Manager.instance.showMenuApi(false);
                API_Manager.instance.showCompleteApi(false);
                API_Manager.instance.showFailApi(false);
            API_Manager.instance.showPauseApi(false);
            
        }
        if (btn_name == "setting")
        {
            mainPanel.SetActive(false);
            settingPanel.SetActive(true);

            API_Manager.instance.showExitApi(false);
            API_Manager.instance.showMenuApi(false);
            API_Manager.instance.showCompleteApi(false);
            API_Manager.instance.showFailApi(false);
            API_Manager.instance.showPauseApi(false);
        }

        if (btn_name == "back")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0f);

            // Only the first active panel in this order is handled: main goes to quit, bus
            // selection to main, settings to main, a level list to the mode panel, mode to bus
            // selection.
            if (mainPanel.activeSelf)
            {
                mainPanel.SetActive(false);
                quitPanel.SetActive(true);
                AdsManager.Instance.ShowAppLovin();

                API_Manager.instance.showExitApi(true);
                API_Manager.instance.showMenuApi(false);
                API_Manager.instance.showCompleteApi(false);
                API_Manager.instance.showFailApi(false);
                API_Manager.instance.showPauseApi(false);
            }
            else if (BusSelectionPanel.activeSelf)
            {
                BusSelectionPanel.SetActive(false);
                mainPanel.SetActive(true);
                quitPanel.SetActive(false);              
                API_Manager.instance.showMenuApi(true);
            }
            else if (settingPanel.activeSelf)
            {
                BusSelectionPanel.SetActive(false);
                mainPanel.SetActive(true);
                settingPanel.SetActive(false);

                API_Manager.instance.showExitApi(false);
                API_Manager.instance.showMenuApi(true);
                API_Manager.instance.showCompleteApi(false);
                API_Manager.instance.showFailApi(false);
                API_Manager.instance.showPauseApi(false);
            }
			else if (LevelSelectionPanelOff.activeSelf || LevelSelectionPanelCity.activeSelf)
            {
				LevelSelectionPanelOff.SetActive(false);
				LevelSelectionPanelCity.SetActive(false);
				ModePanel.SetActive(true);
                AdsManager.Instance.ShowAppLovin();
                quitPanel.SetActive(false);
            }
            else if (ModePanel.activeSelf)
            {
                ModePanel.SetActive(false);
                BusSelectionPanel.SetActive(true);
            }
        }

        else if (btn_name == "quitYes")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0f);
            Application.Quit();
        }
        else if (btn_name == "quitNo")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0f);
            quitPanel.SetActive(false);
            mainPanel.SetActive(true);

            API_Manager.instance.showExitApi(false);
            API_Manager.instance.showMenuApi(true);
            API_Manager.instance.showCompleteApi(false);
            API_Manager.instance.showFailApi(false);
            API_Manager.instance.showPauseApi(false);
        }

        else if (btn_name == "Ok")
        {
            audio.PlayOneShot(Buttonaudiclip, 1.0f);
            BusSelectionPanel.SetActive(true);
            notEnoughCoinsPanel.SetActive(false);
            print("not enough coins closed");
        }

        else if (btn_name == "Buy")
        {
            audio.PlayOneShot(Buttonaudiclip, 1.0f);
            print("Buy Button should be active");
            if (PlayerPrefs.GetInt("coins") >= BusPrices[index])
            {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - BusPrices[index]);
                PlayerPrefs.SetInt("Bus" + index, 1);
                ScoreText.text = PlayerPrefs.GetInt("coins").ToString();
                if (PlayerPrefs.GetInt("Bus1") == 1)
                {
                    lockButton1.SetActive(false);
                }
                if (PlayerPrefs.GetInt("Bus2") == 1)
                {
                    lockButton2.SetActive(false);
                }
                playButtonBus.SetActive(true);
                BuyButton.SetActive(false);

            }
            else
            {
                BusSelectionPanel.SetActive(false);
                notEnoughCoinsPanel.SetActive(true);
                print("not enough coins pannel");
            }
        }
        else if (btn_name == "rateUs")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0f);
            print("RateButton Pressed");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busdriver");
        }
        else if (btn_name == "more")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0f);
            print("MoreButton Pressed");
        }
        else if (btn_name == "sound")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0f);

            isSound = !isSound;

            if (isSound)
            {
                PlayerPrefs.SetInt("sound", 0);
                soundBtn.GetComponent<Image>().sprite = soundONOff[0];
            }
            else
            {
                PlayerPrefs.SetInt("sound", 1);
                soundBtn.GetComponent<Image>().sprite = soundONOff[1];
                print("sound off");
            }
            AudioListener.pause = !isSound;
        }
    }

    /// <summary>
    /// Sets the mode that levelselectionCity requires and that gamePlay uses to choose the
    /// "levelcity" progress key.
    /// </summary>
    public void modeSelectionCity()
    {
        LevelSelectionPanelCity.SetActive(true);
		modeint = 1;
    }

    public void modeSelectionOffroad()
    {
        LevelSelectionPanelOff.SetActive(true);
		modeint = 0;
    }

    /// <summary>
    /// Stores the steering scheme gamePlay.Awake applies: 2 is wheel, 3 is accelerometer, and
    /// anything else clears both.
    /// </summary>
    public void SwtichCont(int control)
    {
        controlint = control;
        settingPanel.SetActive(false);
        mainPanel.SetActive(true);
    }

    public static int controlint;

    /// <summary>
    /// Times apply only while modeint is 0 and the level is 1–10; otherwise currentTime keeps its
    /// previous value. Example: level 5 gives 190 seconds, which gamePlay shows as "03:10".
    /// </summary>
    public void levelselection(int level)
    {
        currentlevel = level;
        GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0f);
        LoadingScreenPanel.SetActive(true);

        if (currentlevel == 1 && modeint == 0)
        {
            currentTime = 110f;
        }
        if (currentlevel == 2 && modeint == 0)
        {
            currentTime = 95f;
        }
        if (currentlevel == 3 && modeint == 0)
        {
            currentTime = 95f;
        }
        if (currentlevel == 4 && modeint == 0)
        {
            currentTime = 95f;
        }
        if (currentlevel == 5 && modeint == 0)
        {
            currentTime = 190f;
        }
        if (currentlevel == 6 && modeint == 0)
        {
            currentTime = 95f;
        }
        if (currentlevel == 7 && modeint == 0)
        {
            currentTime = 120f;
        }
        if (currentlevel == 8 && modeint == 0)
        {
            currentTime = 140f;
        }
        if (currentlevel == 9 && modeint == 0)
        {
            currentTime = 145f;
        }
        if (currentlevel == 10 && modeint == 0)
        {
            currentTime = 140f;
        }



        // Started by name, so the coroutine must keep the name loadLevel. It loads scene 2 and
        // hides the loading panel three seconds later.
        StartCoroutine("loadLevel");
        AdsManager.Instance.ShowInterstitial();
        print(currentlevel);
    }

    /// <summary>
    /// Same pattern for modeint 1. For example, level 8 gives 45 seconds, shown as "00:45".
    /// </summary>
    public void levelselectionCity(int level)
    {
        currentlevel = level;
        GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0f);
        LoadingScreenPanel.SetActive(true);

        if (currentlevel == 1 && modeint == 1)
        {
            currentTime = 40f;
        }
        if (currentlevel == 2 && modeint == 1)
        {
            currentTime = 70f;
        }
        if (currentlevel == 3 && modeint == 1)
        {
            currentTime = 40f;
        }
        if (currentlevel == 4 && modeint == 1)
        {
            currentTime = 90f;
        }
        if (currentlevel == 5 && modeint == 1)
        {
            currentTime = 90f;
        }
        if (currentlevel == 6 && modeint == 1)
        {
            currentTime = 120f;
        }
        if (currentlevel == 7 && modeint == 1)
        {
            currentTime = 140f;
        }
        if (currentlevel == 8 && modeint == 1)
        {
            currentTime = 45f;
        }
        if (currentlevel == 9 && modeint == 1)
        {
            currentTime = 75f;
        }
        if (currentlevel == 10 && modeint == 1)
        {
            currentTime = 160f;
        }



        StartCoroutine("loadLevelcity");
        AdsManager.Instance.ShowInterstitial();
        print(currentlevel);
    }

    public IEnumerator loadLevel() // Load's level with all parameters
    {		
		Application.LoadLevel(2);
        // The wait is scaled by Time.timeScale, which Start sets to 1.
        yield return new WaitForSeconds(3.0f);
        LoadingScreenPanel.SetActive(false);
    }

    public IEnumerator loadLevelcity() // Load's level with all parameters
    {       
        // Scene 3 is the counterpart of loadLevel's scene 2.
        Application.LoadLevel(3);
        yield return new WaitForSeconds(3.0f);
        LoadingScreenPanel.SetActive(false);
    }

    /// <summary>
    /// Commits the previewed index to currentBus. Ownership is enforced only by leftRight showing
    /// Play instead of Buy.
    /// </summary>
    public void Carselection()
    {
        audio.PlayOneShot(Buttonaudiclip, 1.0f);
        currentBus = index;
        ModePanel.SetActive(true);
        BusSelectionPanel.SetActive(false);
        print(currentBus);
    }

    /// <summary>
    /// Wraps the index over 0–2, so right from 2 gives 0 and left from 0 gives 2. Any other
    /// direction string just refreshes the preview and buttons.
    /// </summary>
    public void leftRight(string direction)
    {

        if (direction == "right")
        {
            audio.PlayOneShot(Buttonaudiclip, 1.0f);
            index++;
        }
        else if (direction == "left")
        {
            audio.PlayOneShot(Buttonaudiclip, 1.0f);
            index--;
        }

        if (index > 2)
        {
            index = 0;
        }
        else if (index < 0)
        {
            index = 2;
        }
        foreach (Transform b in Buses.transform)
        {

            b.gameObject.SetActive(false);
        }
        // Previews a child of Buses by index, whereas Start uses busesrola, so both must list
        // buses in the same order.
        Buses.transform.GetChild(index).gameObject.SetActive(true);

        // A "Bus"+index value of 1 means owned and shows Play; a missing key reads as 0 and shows
        // Buy.
        if (PlayerPrefs.GetInt("Bus" + index) == 1)
        {
            playButtonBus.SetActive(true);
            BuyButton.SetActive(false);
        }
        else
        {
            BuyButton.SetActive(true);
            playButtonBus.SetActive(false);
        }
    }

    /// <summary>
    /// Plays the click and opens an external store page.
    /// </summary>
    public void GifCycle()
    {
        audio.PlayOneShot(Buttonaudiclip, 1.0f);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntgame");
    }
}
