/*
 * Drives the example host with typed commands and checks the objects, PlayerPrefs, Time and the
 * captured log after each step. The constructor resets the statics the scripts share, points
 * standard error at a StringWriter and starts scene 0, so each test begins on the main menu. Run
 * fails a test as soon as a command replies with anything. The helpers read the current scene's
 * objects by name or by child index, and the child indices follow the build order in Program.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state (mainmenu's choices, PlayerPrefs, timeScale): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of shared/JOBS.md through the example's scenes and typed commands, then the rules that
/// the jobs rest on.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Collects standard error, where Debug.Log writes, including each line logged by the ad and
    /// service calls.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    /// <summary>
    /// Every static the scripts read is reset before Program.Start, since the menu reads them as it
    /// starts. The log is redirected first, so lines from the first frame are caught.
    /// </summary>
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.pause = false;
        RenderSettings.skybox = null;
        Engine.quit = false;
        mainmenu.currentBus = mainmenu.modeint = mainmenu.currentlevel = mainmenu.controlint = 0;
        mainmenu.currentTime = 0;
        mainmenu.levleselect = false;
        Console.SetError(log);
        Program.Start();
    }

    /// <summary>
    /// An empty reply means the command found its target. A missing target or script returns a
    /// message, which fails the test at that command.
    /// </summary>
    static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.Equal("", Program.Command(command));
        }
    }

    /// <summary>
    /// Returns the first active object with that name; First throws when there is none.
    /// </summary>
    static GameObject Find(string name)
    {
        return Engine.Objects.First(o => o.name == name && o.activeInHierarchy);
    }

    /// <summary>
    /// Counts occurrences by splitting: a log holding the text twice splits into three pieces,
    /// which gives 2.
    /// </summary>
    int Logged(string text)
    {
        return log.ToString().Split(text).Length - 1;
    }

    /// <summary>
    /// Reads gamePlay's time display, so it works only in a level scene.
    /// </summary>
    static string Clock()
    {
        return gamePlay.inst.crntTime.text;
    }

    static int Unlocked(GameObject buttons)
    {
        return Enumerable.Range(0, buttons.transform.childCount).Count(i => buttons.transform.GetChild(i).GetComponent<Button>().interactable);
    }

    /// <summary>
    /// Returns a child of the chosen level by build order: 0 is busstop, 1 is dropstop, and 2 to 4
    /// are part2 to part4. currentlevel counts from 1.
    /// </summary>
    static GameObject LevelPart(int child)
    {
        return gamePlay.inst.levels[mainmenu.currentlevel - 1].transform.GetChild(child).gameObject;
    }

    /// <summary>
    /// Owning Bus2 hides its lock while bus 1 stays locked. A "leveloffroad" of 3 unlocks four
    /// offroad levels, and with no saved city progress one city level is unlocked.
    /// </summary>
    [Fact]
    public void StartShowsTheMainPanelTheChosenBusCoinsSoundAndUnlocks()
    {
        PlayerPrefs.SetInt("coins", 300);
        PlayerPrefs.SetInt("Bus2", 1);
        PlayerPrefs.SetInt("leveloffroad", 3);
        PlayerPrefs.SetInt("sound", 1);
        mainmenu.currentBus = 1;
        // Started again, because the constructor's start read PlayerPrefs before they were set.
        Program.Start();
        mainmenu m = mainmenu.instance;
        Assert.True(m.mainPanel.activeSelf);
        Assert.False(m.LevelSelectionPanelOff.activeSelf);
        Assert.Equal(new[] { false, true, false }, m.busesrola.Select(b => b.activeSelf));
        Assert.Equal("300", m.TotalCoins.text);
        Assert.Equal("soundOff", m.soundBtn.GetComponent<Image>().sprite.name);
        Assert.True(AudioListener.pause);
        Assert.True(m.lockButton1.activeSelf);
        Assert.False(m.lockButton2.activeSelf);
        Assert.Equal(4, Unlocked(m.lvlsoff));
        Assert.Equal(1, Unlocked(m.lvlsCity));
    }

    [Fact]
    public void BackGoesFromEachPanelToTheOneBefore()
    {
        mainmenu m = mainmenu.instance;
        Run("Buttons setting");
        Assert.True(m.settingPanel.activeSelf && !m.mainPanel.activeSelf);
        Run("Buttons back");
        Assert.True(m.mainPanel.activeSelf && !m.settingPanel.activeSelf);
        Run("Buttons play", "Carselection", "modeSelectionCity", "Buttons back");
        Assert.True(m.ModePanel.activeSelf && !m.LevelSelectionPanelCity.activeSelf);
        Run("Buttons back");
        Assert.True(m.BusSelectionPanel.activeSelf && !m.ModePanel.activeSelf);
        Run("Buttons back");
        Assert.True(m.mainPanel.activeSelf && !m.BusSelectionPanel.activeSelf);
        Run("Buttons back");
        Assert.True(m.quitPanel.activeSelf && !m.mainPanel.activeSelf);
        Run("Buttons quitNo");
        Assert.True(m.mainPanel.activeSelf && !m.quitPanel.activeSelf);
        // Back on the main panel opens the quit panel, and its yes button sets Engine.quit.
        Run("Buttons back", "Buttons quitYes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ArrowsWrapOverTheThreeBusesAndShowPlayOrBuy()
    {
        mainmenu m = mainmenu.instance;
        // Left from bus 0 wraps to 2, and right from 2 wraps back to 0. Bus 2 is unowned, so Buy
        // shows instead of play.
        Run("Buttons play", "leftRight left");
        Assert.Equal(2, m.index);
        Assert.True(m.Buses.transform.GetChild(2).gameObject.activeSelf && !m.Buses.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(m.BuyButton.activeSelf && !m.playButtonBus.activeSelf);
        Run("leftRight right");
        Assert.Equal(0, m.index);
        Assert.True(m.playButtonBus.activeSelf && !m.BuyButton.activeSelf);
    }

    [Fact]
    public void BuyingSpendsThePriceAndOwnsTheBus()
    {
        PlayerPrefs.SetInt("coins", 600);
        mainmenu m = mainmenu.instance;
        // Bus 1 costs 500: 600 coins leave 100, which the selection panel shows.
        Run("Buttons play", "leftRight right", "Buttons Buy");
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        Assert.Equal("100", m.ScoreText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Bus1"));
        Assert.False(m.lockButton1.activeSelf);
        Assert.True(m.playButtonBus.activeSelf && !m.BuyButton.activeSelf);
    }

    [Fact]
    public void TooFewCoinsOpensThePanelAndBuysNothing()
    {
        PlayerPrefs.SetInt("coins", 400);
        mainmenu m = mainmenu.instance;
        // 400 coins are short of 500, so nothing is spent or owned, and Ok returns to the
        // selection panel.
        Run("Buttons play", "leftRight right", "Buttons Buy");
        Assert.True(m.notEnoughCoinsPanel.activeSelf && !m.BusSelectionPanel.activeSelf);
        Assert.Equal(400, PlayerPrefs.GetInt("coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Bus1"));
        Run("Buttons Ok");
        Assert.True(m.BusSelectionPanel.activeSelf && !m.notEnoughCoinsPanel.activeSelf);
    }

    [Fact]
    public void SoundFlipsSavesAndPausesTheListener()
    {
        Image button = mainmenu.instance.soundBtn.GetComponent<Image>();
        Run("Buttons setting", "Buttons sound");
        // A "sound" of 1 means off. Reading back with a default of 1 proves that the second click
        // stored 0 rather than leaving the key unset.
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("soundOff", button.sprite.name);
        Assert.True(AudioListener.pause);
        Run("Buttons sound");
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
        Assert.Equal("soundOn", button.sprite.name);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void RateUsAndTheGifOpenStorePagesAndMoreOnlyLogs()
    {
        // Two of these clicks each open one store page, and more only writes to the log.
        Run("Buttons rateUs", "GifCycle", "Buttons more");
        Assert.Equal(1, Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.busdriver"));
        Assert.Equal(1, Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.stuntgame"));
        Assert.Equal(2, Logged("OpenURL"));
        Assert.Equal(1, Logged("MoreButton Pressed"));
    }

    [Fact]
    public void CarselectionCommitsTheBrowsedBus()
    {
        // Browsing with the arrows leaves currentBus alone until Carselection commits it.
        Run("Buttons play", "leftRight right");
        Assert.Equal(0, mainmenu.currentBus);
        Run("Carselection");
        Assert.Equal(1, mainmenu.currentBus);
        Assert.True(mainmenu.instance.ModePanel.activeSelf && !mainmenu.instance.BusSelectionPanel.activeSelf);
    }

    [Fact]
    public void ModeOpensItsLevelList()
    {
        Run("modeSelectionCity");
        Assert.Equal(1, mainmenu.modeint);
        Assert.True(mainmenu.instance.LevelSelectionPanelCity.activeSelf);
        Run("modeSelectionOffroad");
        Assert.Equal(0, mainmenu.modeint);
        Assert.True(mainmenu.instance.LevelSelectionPanelOff.activeSelf);
    }

    [Fact]
    public void SteeringWheelReachesTheBusInTheLevel()
    {
        // The control chosen in the menu is read back from the bus of the loaded level.
        Run("Buttons setting", "SwtichCont 2");
        Assert.True(mainmenu.instance.mainPanel.activeSelf && !mainmenu.instance.settingPanel.activeSelf);
        Run("modeSelectionOffroad", "levelselection 1");
        RCCCarControllerV2 car = PlayerBus.inst.GetComponent<RCCCarControllerV2>();
        Assert.True(car.steeringWheelControl);
        Assert.False(car.useAccelerometerForSteer);
    }

    [Fact]
    public void LevelSelectionSetsTheTimeShowsAnAdAndLoadsTheOffroadScene()
    {
        // Offroad level 5 gets 190 seconds, shown as 03:10.
        Run("modeSelectionOffroad", "levelselection 5");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(5, mainmenu.currentlevel);
        Assert.Equal(1, Logged("AdsManager.ShowInterstitial"));
        Assert.Equal("03:10", Clock());
    }

    [Fact]
    public void TimeTablesOfBothModesApplyOnlyInTheirMode()
    {
        float[] offroad = { 110, 95, 95, 95, 190, 95, 120, 140, 145, 140 };
        float[] city = { 40, 70, 40, 90, 90, 120, 140, 45, 75, 160 };
        for (int level = 1; level <= 10; level++)
        {
            // Restarting returns to the menu, whose scripts the next clicks need; the mode and
            // time statics are set anew by each selection.
            Program.Start();
            Run("modeSelectionOffroad", "levelselection " + level);
            Assert.Equal(offroad[level - 1], mainmenu.currentTime);
            Program.Start();
            Run("modeSelectionCity", "levelselectionCity " + level);
            Assert.Equal(3, Application.loadedLevel);
            Assert.Equal(city[level - 1], mainmenu.currentTime);
        }
        Program.Start();
        // In city mode the offroad level button gives 160, the time of city level 10, not
        // offroad's 110.
        Run("modeSelectionCity", "levelselection 1");
        Assert.Equal(160, mainmenu.currentTime);
    }

    [Fact]
    public void AwakeSetsTheSkyPlacesTheBusAndAppliesTheChoices()
    {
        PlayerPrefs.SetInt("sound", 1);
        // Accelerometer control, bus 1 and offroad level 3, whose sky is rainy; the bus must stand
        // on start marker 3 at (10, 0, -40).
        Run("Buttons setting", "SwtichCont 3", "Buttons play", "leftRight right", "Carselection", "modeSelectionOffroad", "levelselection 3");
        gamePlay g = gamePlay.inst;
        Assert.Equal("rainy", RenderSettings.skybox.name);
        Assert.True(g.rcccamera.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(g.buses[1].activeSelf && !g.buses[0].activeSelf);
        Assert.Equal(g.PositionsPer_Levels[2].transform.position, g.buses[1].transform.position);
        Assert.True(g.levels[2].activeSelf && !g.levels[0].activeSelf);
        RCCCarControllerV2 car = g.buses[1].GetComponent<RCCCarControllerV2>();
        Assert.True(car.useAccelerometerForSteer && !car.steeringWheelControl);
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void DaySkyHasNoRain()
    {
        // City level 4 has a day sky and no rain, and the default control choice 0 sets neither
        // steering option.
        Run("modeSelectionCity", "levelselectionCity 4");
        Assert.Equal("day", RenderSettings.skybox.name);
        Assert.False(gamePlay.inst.rcccamera.transform.GetChild(0).gameObject.activeSelf);
        RCCCarControllerV2 car = PlayerBus.inst.GetComponent<RCCCarControllerV2>();
        Assert.False(car.useAccelerometerForSteer || car.steeringWheelControl);
    }

    [Fact]
    public void ClockCountsDownAndFailsOnceAtZero()
    {
        // City level 1 has 40 seconds. A further 40 seconds pass zero, and the fail ad is logged
        // only once even though frames go on.
        Run("modeSelectionCity", "levelselectionCity 1", "wait 1");
        Assert.Equal("00:38", Clock());
        Run("wait 40");
        Assert.True(gamePlay.inst.FailP.activeSelf);
        Assert.False(gamePlay.inst.timeObj.activeSelf);
        Assert.Equal(1, Logged("AdsManager.FailAd"));
    }

    [Fact]
    public void ClockStopsWhileTheControlsAreHidden()
    {
        // The clock's text is read after the trigger and must not change over the next two
        // seconds.
        Run("modeSelectionCity", "levelselectionCity 1", "trigger busstop", "wait 0.1");
        string shown = Clock();
        Run("wait 2");
        Assert.Equal(shown, Clock());
    }

    [Fact]
    public void HornOfTheChosenBus()
    {
        // Left from bus 0 picks bus 2, whose horn is the third clip.
        Run("Buttons play", "leftRight left", "Carselection", "modeSelectionOffroad", "levelselection 1", "hornsoundfunc");
        Assert.Equal(1, Logged("PlayOneShot horn3"));
    }

    [Fact]
    public void CamerasCycleSideTopNone()
    {
        Run("modeSelectionOffroad", "levelselection 1", "SwtichCam");
        Assert.True(PlayerBus.inst.sideCam.activeSelf && !PlayerBus.inst.upCam.activeSelf);
        Run("SwtichCam");
        Assert.True(PlayerBus.inst.upCam.activeSelf && !PlayerBus.inst.sideCam.activeSelf);
        Run("SwtichCam");
        Assert.False(PlayerBus.inst.upCam.activeSelf || PlayerBus.inst.sideCam.activeSelf);
    }

    [Fact]
    public void PassengersBoardAtTheStopAndCompleteALevelBelowFive()
    {
        // Reaching the stop hides the controls, shows the front camera and holds the bus still.
        // The three passengers board between 3 and 10 seconds later, and below level 5 that
        // completes the level.
        Run("modeSelectionOffroad", "levelselection 1", "trigger busstop");
        Assert.False(gamePlay.inst.controls.activeSelf);
        Assert.True(PlayerBus.inst.frontCam.activeSelf);
        Assert.True(PlayerBus.inst.GetComponent<Rigidbody>().isKinematic);
        Run("wait 3");
        Assert.Equal(0, gamePlay.inst.count);
        Run("wait 7");
        Assert.Equal(3, gamePlay.inst.count);
        // The stop's third child is the third passenger, hidden after boarding.
        Assert.False(LevelPart(0).transform.GetChild(2).gameObject.activeSelf);
        Assert.True(gamePlay.inst.CompP.activeSelf);
        Assert.Equal(1, Logged("API_Manager.showCompleteApi True"));
    }

    [Fact]
    public void PassengersGetOffAtTheDropStopAndCompleteALevelBelowFive()
    {
        // At level 2 the drop stop completes the level; the count only needs to have started.
        Run("modeSelectionOffroad", "levelselection 2", "trigger dropstop", "wait 5");
        Assert.True(gamePlay.inst.count >= 1);
        Assert.True(gamePlay.inst.CompP.activeSelf);
        Assert.False(gamePlay.inst.map_Offroad.activeSelf);
    }

    [Fact]
    public void FromLevelFiveTheThirdPassengerReopensDrivingAndTheDropGoesOn()
    {
        // From level 5, boarding reopens driving and shows part2 and part3 instead of completing.
        // The drop then raises count to 4, completes the level, hides the dropstop and part2, and
        // shows part4.
        Run("modeSelectionOffroad", "levelselection 5", "trigger busstop", "wait 10");
        Assert.Equal(3, gamePlay.inst.count);
        Assert.True(gamePlay.inst.controls.activeSelf && gamePlay.inst.timeObj.activeSelf && gamePlay.inst.map_Offroad.activeSelf);
        Assert.True(LevelPart(2).activeSelf && LevelPart(3).activeSelf);
        Assert.False(PlayerBus.inst.GetComponent<Rigidbody>().isKinematic);
        Assert.False(PlayerBus.inst.frontCam.activeSelf || PlayerBus.inst.busstopbool);
        Assert.False(gamePlay.inst.CompP.activeSelf);
        Run("trigger dropstop", "wait 3.5");
        Assert.Equal(4, gamePlay.inst.count);
        Assert.True(gamePlay.inst.CompP.activeSelf);
        Assert.True(gamePlay.inst.controls.activeSelf);
        Assert.True(LevelPart(4).activeSelf && !LevelPart(1).activeSelf && !LevelPart(2).activeSelf);
        Assert.False(PlayerBus.inst.passengerdropbool);
    }

    [Fact]
    public void CompleteSavesProgressAndAwardsCoinsOnce()
    {
        // A second CompeleteFunc adds nothing more: 250 coins, progress 2 and one complete ad
        // after a second and a half.
        Run("modeSelectionOffroad", "levelselection 2", "CompeleteFunc", "CompeleteFunc", "wait 1.5");
        Assert.True(gamePlay.inst.CompP.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("leveloffroad"));
        Assert.Equal(250, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, Logged("AdsManager.CompleteAd"));
    }

    [Fact]
    public void ProgressIsSavedPerModeAndOnlyUpward()
    {
        // Completing level 2 keeps the higher 5, and city progress is saved under its own key.
        PlayerPrefs.SetInt("leveloffroad", 5);
        Run("modeSelectionOffroad", "levelselection 2", "CompeleteFunc");
        Assert.Equal(5, PlayerPrefs.GetInt("leveloffroad"));
        Assert.Equal(0, PlayerPrefs.GetInt("levelcity"));
        Run("next", "modeSelectionCity", "levelselectionCity 4", "CompeleteFunc");
        Assert.Equal(4, PlayerPrefs.GetInt("levelcity"));
        Assert.Equal(5, PlayerPrefs.GetInt("leveloffroad"));
    }

    [Fact]
    public void PauseFreezesTimeAndResumeRestoresIt()
    {
        PlayerPrefs.SetInt("sound", 1);
        // The freeze comes about a second after Pausefunc: timeScale is still 1 at 0.9 seconds and
        // 0 at 1.1, and then the clock stands still. Resume keeps the saved sound off, and the
        // last pause, resumed within that delay, leaves no freeze behind.
        Run("modeSelectionOffroad", "levelselection 1", "Pausefunc");
        Assert.True(gamePlay.inst.PauseP.activeSelf && !gamePlay.inst.controls.activeSelf);
        Run("wait 0.9");
        Assert.Equal(1, Time.timeScale);
        string shown = Clock();
        Run("wait 0.2");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Logged("AdsManager.PauseAd"));
        Assert.Equal(shown, Clock());
        Run("resume");
        Assert.Equal(1, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.True(gamePlay.inst.controls.activeSelf && gamePlay.inst.timeObj.activeSelf && !gamePlay.inst.PauseP.activeSelf);
        Run("Pausefunc", "wait 0.5", "resume", "wait 1");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartNextAndHomeLeaveTheLevel()
    {
        // Restarting from a frozen pause reloads scene 3 with a new gamePlay and timeScale back at
        // 1. next opens the menu scene's city list, and home returns to scene 0.
        Run("modeSelectionCity", "levelselectionCity 2", "Pausefunc", "wait 1.1");
        gamePlay before = gamePlay.inst;
        Run("restart");
        Assert.NotSame(before, gamePlay.inst);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Assert.True(gamePlay.inst.levels[1].activeSelf);
        Run("next");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(mainmenu.instance.LevelSelectionPanelCity.activeSelf && !mainmenu.instance.mainPanel.activeSelf);
        Run("levelselectionCity 2", "home");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(mainmenu.instance.mainPanel.activeSelf);
    }

    [Fact]
    public void TrafficDrivesRoundItsWaypoints()
    {
        // After 3 seconds the car heads for the second waypoint, more than 10 from its start, and
        // after 13 it heads for the first again with its wheels animating.
        Run("modeSelectionOffroad", "levelselection 1");
        trafficCar car = Find("trafficCar").GetComponent<trafficCar>();
        Run("wait 3");
        Assert.Same(car.cubepositions[1], car.nextcube);
        Assert.True(Vector3.Distance(car.transform.position, new Vector3(0, 0, 60)) > 10);
        Run("wait 10");
        Assert.Same(car.cubepositions[0], car.nextcube);
        Assert.True(car.wheels.All(w => w.GetComponent<Animator>().enabled));
    }

    [Fact]
    public void TrafficHaltsWhileTheBusIsNearAndGoesOnAfterItLeaves()
    {
        // Triggering on the car moves the bus onto it, and driving goes on because the car carries
        // no stop tag. With the bus 9 away the car stays put and its wheels stop; moving the bus
        // to the stop lets the car go on.
        Run("modeSelectionOffroad", "levelselection 1", "trigger trafficCar");
        Assert.True(gamePlay.inst.controls.activeSelf);
        GameObject car = Find("trafficCar");
        Vector3 halted = car.transform.position;
        PlayerBus.inst.transform.position = halted + new Vector3(0, 0, 9);
        Run("wait 1");
        Assert.Equal(halted, car.transform.position);
        Assert.True(car.GetComponent<trafficCar>().wheels.All(w => !w.GetComponent<Animator>().enabled));
        Run("trigger busstop", "wait 1");
        Assert.NotEqual(halted, car.transform.position);
        Assert.True(car.GetComponent<trafficCar>().wheels.All(w => w.GetComponent<Animator>().enabled));
    }

    [Fact]
    public void TestMovesFromStartToEndAndStops()
    {
        // Speed 2 over 10 units puts the mover near x = 4 after 2 seconds and exactly on the end
        // marker after 7.
        Run("modeSelectionOffroad", "levelselection 1", "wait 2");
        GameObject mover = Find("mover");
        Assert.InRange(mover.transform.position.x, 3.9f, 4.1f);
        Run("wait 5");
        Assert.Equal(Find("endMarker").transform.position, mover.transform.position);
    }

    [Fact]
    public void DebugButtonsSetTheLevelAndLoadSceneOne()
    {
        // Clicking l7 on the menu sets currentlevel to 7 and loads scene 1.
        Run("l7");
        Assert.Equal(7, mainmenu.currentlevel);
        Assert.Equal(1, Application.loadedLevel);
    }
}
