/*
 * Runs the in-level UI and flow. When a scene starts it resets the global time scale and the
 * pause, complete and fail flags in ConstantClass. On a win, a loss or a pause it changes the
 * sounds, shows a popup, hides the HUD objects and asks for an interstitial ad. Complete and fail
 * freeze time two seconds later through WaitGE, pause freezes it at once, and resumeLevel restores
 * it. Progress lives in PlayerPrefs as the last unlocked level number.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ConsoliAdmob;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class CanvasScript : MonoBehaviour
{
    /// <summary>
    /// This is set in Start, not Awake, so other scripts can rely on it only after this object's
    /// Start has run.
    /// </summary>
    public static CanvasScript Instance;
    public GameObject levelCompetedPopUp, levelFailedPopUp, levelPausedPopUp, ExitPopUp, Loading;
    public AudioSource PopUpSound, ClickSound, LevelPauseSound, LevelCompleteSound, LevelFailedSound, GameplaySound;

    /// <summary>
    /// Every element must be assigned, because hideObjects and showObjects call SetActive on each
    /// entry with no null check.
    /// </summary>
    public GameObject[] ObjectsToBeHideAndShow;
    /// <summary>
    /// This holds the scene name stored by getChioce; showLoading treats the empty string as
    /// "nothing picked yet".
    /// </summary>
    public string gameChoice = string.Empty;

    private void Awake()
    {
        AllLoadAds();
    }

    public void BuyProduct(string prod_name)
    {
        IAPPlugin.BuyProduct(prod_name);
    }

    public void RestorePurchases()
    {
        IAPPlugin.RestorePurchases();
    }
    #region Admob
    public void AllLoadAds()
    {
    }
    public void StartAdAndBannerAndFlurry()
    {
        ConsoliAds.Instance.ShowBanner(0);
        ConsoliAds.Instance.ShowInterstitial(3);
    }
    public void PauseAd()
    {
        ConsoliAds.Instance.ShowInterstitial(5);
    }
   
    public void SelectionAd()
    {
        ConsoliAds.Instance.ShowInterstitial(2);
    }
    public void GameEndAd()
    {
        ConsoliAds.Instance.ShowInterstitial(3);
    }
    public void ExitAd()
    {
        ConsoliAds.Instance.ShowInterstitial(1);
    }
    public void BannerHide()
    {
        ConsoliAds.Instance.HideBanner();
    }
    #endregion

    // Use this for initialization
    void Start()
    {
        Instance = this;
        // Time.timeScale is global and survives scene loads, so a scene reached from a paused or
        // finished level would otherwise start frozen at 0.
        gameStart();
        if (Application.loadedLevel == 1)
        {
            StartAdAndBannerAndFlurry();
        }
    }
    public void gameStop()
    {
        Time.timeScale = 0;
    }
    public void gameStart()
    {
        Time.timeScale = 1;
        ConstantClass.isLevelPaused = false;
        ConstantClass.isLevelCompleted = false;
        ConstantClass.isLevelFailed = false;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The exit popup and its ad appear only in the scene at build index 1; elsewhere
            // Escape does nothing.
            if (Application.loadedLevel == 1)
            {
                PopUpSound.Play();
                ExitPopUp.SetActive(true);
                ExitAd();
            }
        }
    }
    public void loadLevelNo(int levelNo)
    {
        ClickSound.Play();
        Application.LoadLevel(levelNo);
    }
    public void loadLevelName(string levelName)
    {
        ClickSound.Play();
        Application.LoadLevel(levelName);
    }
    public void setObjectActive(GameObject obj)
    {
        ClickSound.Play();
        obj.SetActive(true);
    }
    public void setObjectDeActive(GameObject obj)
    {
        ClickSound.Play();
        obj.SetActive(false);
    }
    public void openUrl(string url)
    {
        ClickSound.Play();
        Application.OpenURL(url);
    }
    public void appliactionQuit()
    {
        ClickSound.Play();
        Application.Quit();
    }
    public void nextLevelUnlock()
    {
        // Progress advances only in game mode 0, and only when the level just played is the newest
        // unlocked one. For example, LevelNumber 4 with a stored 4 becomes 5, while replaying
        // level 2 with a stored 4 changes nothing. A missing key reads as 0.
        if (ConstantClass.gameMode == 0)
        {
            Debug.Log(ConstantClass.LevelNumber + "  " + PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock));
            if (ConstantClass.LevelNumber == PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock))
            {
                Debug.Log("This");
                PlayerPrefs.SetInt(ConstantClass.Level_Last_Unlock, PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock) + 1);
                PlayerPrefs.Save();
            }
        }
    }

    public void levelComplete()
    {
        Debug.Log("Success");
        GameplaySound.Stop();
        LevelCompleteSound.Play();
        ConstantClass.isLevelCompleted = true;
        levelCompetedPopUp.SetActive(true);
        nextLevelUnlock();
        hideObjects();
        // WaitForSeconds counts scaled time, so the scene keeps running for two seconds of game
        // time before gameStop sets the time scale to 0.
        StartCoroutine(WaitGE(2f));
        GameEndAd();
    }
    public void levelFail()
    {
        Debug.Log("Fail");
        GameplaySound.Stop();
        LevelFailedSound.Play();
        ConstantClass.isLevelFailed = true;
        levelFailedPopUp.SetActive(true);
        StartCoroutine(WaitGE(2f));
        hideObjects();
        GameEndAd();
    }
    public void SetValueLevel(int LevelValue)
    {
        ConstantClass.LevelNumber = LevelValue;
    }
    public void levelPause()
    {
        ClickSound.Play();
        GameplaySound.Stop();
        ConstantClass.isLevelPaused = true;
        levelPausedPopUp.SetActive(true);
        // resumeLevel undoes this through gameStart, which also clears the completed and failed
        // flags.
        gameStop();
        hideObjects();
        PauseAd();
    }
    IEnumerator WaitGE(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        gameStop();

    }
    public void hideObjects()
    {
        for (int i = 0; i < ObjectsToBeHideAndShow.Length; i++)
        {
            ObjectsToBeHideAndShow[i].SetActive(false);
        }
    }
    public void showObjects()
    {
        for (int i = 0; i < ObjectsToBeHideAndShow.Length; i++)
        {
            ObjectsToBeHideAndShow[i].SetActive(true);
        }
    }
    public void reloadLevel()
    {
        ClickSound.Play();
        // The dead-enemy counter is a static field that outlives the scene, so it is zeroed before
        // the reload.
        ConstantClass.EnemiesDead = 0;
        Application.LoadLevel(Application.loadedLevel);
        ConstantClass.isLevelPaused = false;
        ConstantClass.isLevelCompleted = false;
        ConstantClass.isLevelFailed = false;
    }
    public void resumeLevel()
    {
        ClickSound.Play();
        GameplaySound.Play();
        gameStart();
        ConstantClass.isLevelPaused = false;
    }
    public void getChioce(string choice)
    {
        ClickSound.Play();
        gameChoice = choice;
    }
    public void selectedChoice()
    {
        ClickSound.Play();
        Debug.Log("your choice" + gameChoice);
        Application.LoadLevel(gameChoice);
    }
    public void gameMode(int mode)
    {
        ConstantClass.gameMode = mode;
    }
    public void showLoading()
    {
        // The loading panel appears only once getChioce has stored a choice.
        if (gameChoice != string.Empty)
        {
            Loading.SetActive(true);
        }
    }

    public void objectScaleUp(GameObject obj)
    {

        // Each pass moves the scale toward 1.15 within the same frame, and Lerp clamps the blend
        // factor Time.time / 10 to 1. At 2 seconds of play each pass covers 20% of the remaining
        // gap, and after 10 seconds the first pass lands exactly on 1.15.
        for (int i = 0; i < 5; i++)
        {
            obj.GetComponent<RectTransform>().localScale = Vector3.Lerp(obj.GetComponent<RectTransform>().localScale, new Vector3(1.15f, 1.15f, 1.15f), Time.time / 10);
        }
    }
    public void objectScaleNormal(GameObject obj)
    {
        // Time.time is the blend factor, so after the first second of play Lerp clamps it to 1 and
        // the scale snaps straight to 1.
        obj.GetComponent<RectTransform>().localScale = Vector3.Lerp(obj.GetComponent<RectTransform>().localScale, new Vector3(1, 1, 1), Time.time);
    }
    public void AllUrls()
    {

    }

}
