/*
 * Holds global game state in static fields that scripts in any scene read and write through the
 * class name, along with the string keys for PlayerPrefs entries. Statics keep their values across
 * scene loads. Start puts most per-run flags and counters back to their defaults each time a
 * ConstantClass component starts. The PlayerPrefs key strings, LevelNumber–LevelNumber3, the
 * Level_Last_Unlock keys, CarSelected and mytime are left untouched by Start, so they carry over.
 */
using UnityEngine;

public class ConstantClass : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key names. CarSelectionScript reads Car0–Car6 as ownership flags, where 1 means
    /// owned. Changing a string here strands any data already saved under the old key.
    /// </summary>
    public static string CashPlayerPrefs = "Coin";
    public static string Car0PlayerPrefs = "Locked0";
    public static string Car1PlayerPrefs = "Locked1";
    public static string Car2PlayerPrefs = "Locked2";
    public static string Car3PlayerPrefs = "Locked3";
    public static string Car4PlayerPrefs = "Locked4";
    public static string Car5PlayerPrefs = "Locked5";
    public static string Car6PlayerPrefs = "Locked6";
    public static string Gun0PlayerPrefs = "Locked00";
    public static string Gun1PlayerPrefs = "Locked11";
    public static string GunU0PlayerPrefs = "LockedU0";
    public static string GunU1PlayerPrefs = "LockedU1";
    public static string GunU2PlayerPrefs = "LockedU2";
    public static string GunU3PlayerPrefs = "LockedU00";
    public static string GunU4PlayerPrefs = "LockedU01";
    public static string GunU5PlayerPrefs = "LockedU02";






    public static int LevelNumber = 1;
    public static int LevelNumber1 = 1;
    public static int LevelNumber2 = 1;
    public static int LevelNumber3 = 1;

    /// <summary>
    /// These are PlayerPrefs keys, not level numbers. MissionSelection stores its count of unlocked
    /// levels under Level_Last_Unlock.
    /// </summary>
    public static string Level_Last_Unlock = "1";
    public static string Level_Last_Unlock1 = "2";
    public static string Level_Last_Unlock2 = "3";
    public static string Level_Last_Unlock3 = "4";


    //Car Values
    public static int CarValue1 = 120000;
    public static int CarValue2 = 200000;
    public static int CarValue3 = 350000;
    public static int CarValue4 = 500000;
    public static int CarValue5 = 750000;

    public static bool LI = false;
    public static bool LeftTurn = false;

    public static bool RI = false;
    public static bool RightTurn = false;

    public static bool Evening = false;
    public static bool Night = false;
    public static bool RainSnowTransition = false;
    public static bool CarHeadLights1 = false;

    public static bool CarHeadLights2 = false;
    public static bool Rain = false;
    public static bool Snow = false;

    public static bool CautionLights = false;
    public static bool LeftIndicatorLight = false;

    public static bool RightIndicatorLight = false;

    /// <summary>
    /// Starts true, and Start sets it back to true, unlike the other outcome flags, which reset to
    /// false.
    /// </summary>
    public static bool isFail = true;

    public static bool isReversing = false;

    public static int gameMode = 0;

    public static int Level = 1;

    /// <summary>
    /// Written by CarSelectionScript.CarPrice while an owned car is on show. Start does not reset
    /// it, so the choice survives scene changes.
    /// </summary>
    public static int CarSelected = 0;

    public static int GunSelected = 0;

    public static int UpgradeSelected = 0;

    public static string Car_Last_Unlock = string.Empty;
    public static string Player_Last_Unlock = string.Empty;

    public static int currentUnlockedLevel = 1;


    public static int EnemiesDead = 0;



    public static float mytime = 2000;


    public static bool ParkingCounter1 = false;
    public static bool ParkingCounter2 = false;
    public static bool ParkingCounter3 = false;
    public static bool ParkingCounter4 = false;


    public static bool hitCheck = false;
    public static bool hit = false;

    public static bool firing = false;


    public static bool C1Stolen = false;
    public static bool C2Stolen = false;
    public static bool C3Stolen = false;
    public static bool C4Stolen = false;
    public static bool C5Stolen = false;

    public static bool CheckFlag = false;
    public static bool CarValueZero = false;

    public static int CarActive = 0;

    public static bool isSuccess = false;

    public static int LevelCount = 0;

    public static int GunValue = 0;

    /// <summary>
    /// Starts at -1, and Start restores -1, so code counting up from here sees 0 only after the
    /// first increment.
    /// </summary>
    public static int LevelCompleteCounter = -1;

    public static bool GamePlayPopUps = false;

    public static bool isLevelCompleted = false, isLevelFailed = false, isLevelFailedTime = false, isLevelFailedHealth = false, isLevelFailedBusted = false, isLevelFailedBullets = false, isLevelPaused = false;

    public static int LevelCompleteCounterTemp = 0;

    public static bool isDead = false;


    public static int enemyHitCount = 0;

    public static float senstivity = 0.5f;
    /// <summary>
    /// Key for the player's spendable points, which CarSelectionScript.CarPurchase reads and
    /// reduces. The static points field below is a separate value, and Start resets it to 0.
    /// </summary>
    public static string PointsPlayerPrefs = "Pointss";
    public static int points = 0;


    // Start is called before the first frame update
    void Start()
    {
        // Runs once per ConstantClass instance when it starts. A scene that contains one resets
        // these fields on each load, while a scene without one keeps the values left by the
        // previous scene.
        LI = false;
        LeftTurn = false;
        RI = false;
        RightTurn = false;
        Evening = false;
        Night = false;
        RainSnowTransition = false;
        CarHeadLights1 = false;
        CarHeadLights2 = false;
        Rain = false;
        Snow = false;
        CautionLights = false;
        LeftIndicatorLight = false;
        RightIndicatorLight = false;
        isReversing = false;
        gameMode = 0;
        GunSelected = 0;
        UpgradeSelected = 0;

        EnemiesDead = 0;

        ParkingCounter1 = false;
        ParkingCounter2 = false;
        ParkingCounter3 = false;
        ParkingCounter4 = false;

        hitCheck = false;
        hit = false;

        firing = false;

        C1Stolen = false;
        C2Stolen = false;
        C3Stolen = false;
        C4Stolen = false;
        C5Stolen = false;

        CheckFlag = false;


        // Resets to the same numbers as the declarations, so a changed default must be edited in
        // both places.
        CarValue1 = 120000;
        CarValue2 = 200000;
        CarValue3 = 350000;
        CarValue4 = 500000;
        CarValue5 = 750000;



        CarValueZero = false;
        CarActive = 0;



        isSuccess = false;


        isFail = true;
        LevelCount = 0;
        GunValue = 0;


        Level = 1;
        Car_Last_Unlock = string.Empty;
        Player_Last_Unlock = string.Empty;

        currentUnlockedLevel = 1;

        GamePlayPopUps = false;


        isLevelCompleted = false;
        isLevelFailed = false;
        isLevelFailedTime = false;
        isLevelFailedHealth = false;
        isLevelFailedBusted = false;
        isLevelFailedBullets = false;
        isLevelPaused = false;
        LevelCompleteCounter = -1;
        LevelCompleteCounterTemp = 0;

        senstivity = 0.5f;

        isDead = false;

        enemyHitCount = 0;

        points = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
