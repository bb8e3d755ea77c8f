// Stand-ins for the ad and promotion services that the menu and the levels call. They show nothing
// and write each call to the log, so a run shows which ad a screen asked for and how often.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public void HideBanner() { Debug.Log("AdsManager.HideBanner"); }
    public void ShowBannerAtTopLeft() { Debug.Log("AdsManager.ShowBannerAtTopLeft"); }
    public void ShowInterstitial() { Debug.Log("AdsManager.ShowInterstitial"); }
    public void ShowAppLovin() { Debug.Log("AdsManager.ShowAppLovin"); }
    public void CompleteAd_Unity_Admob_Applovin_StartAppIntertitial() { Debug.Log("AdsManager.CompleteAd"); }
    public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp() { Debug.Log("AdsManager.PauseAd"); }
    public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp() { Debug.Log("AdsManager.FailAd"); }
}

public class API_Manager
{
    public static API_Manager instance = new API_Manager();

    public void showExitApi(bool show) { Debug.Log("API_Manager.showExitApi " + show); }
    public void showMenuApi(bool show) { Debug.Log("API_Manager.showMenuApi " + show); }
    public void showCompleteApi(bool show) { Debug.Log("API_Manager.showCompleteApi " + show); }
    public void showFailApi(bool show) { Debug.Log("API_Manager.showFailApi " + show); }
    public void showPauseApi(bool show) { Debug.Log("API_Manager.showPauseApi " + show); }
}
