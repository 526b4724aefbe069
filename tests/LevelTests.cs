/*
 * Plays scripted commands against one level and checks the game state that results: the light,
 * indicator, weather and sky buttons, seat-belt and turn penalties, parking, the level clock,
 * pause and restart, the speedometer and the traffic cars. Each test sends clicks, waits and
 * drives through Do, then asserts on the static ConstantClass and PointsPopUp values, saved
 * PlayerPrefs, button sprites, shown objects and the console output.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// xUnit creates a new instance for every test method, so this runs before each test and every
    /// test begins from a started level.
    /// </summary>
    public LevelTests()
    {
        StartLevel();
    }

    [Fact]
    public void HeadlightsCycleAndIndicatorsExcludeEachOther()
    {
        // The light button cycles through three states. The first click shows LightS, the second
        // LightDarkS with the second headlight flag set, and the third NoLightS with both
        // headlight flags off.
        Do("click LightBtn");
        Assert.Equal("LightS", SpriteOf("LightBtn"));
        Do("click LightBtn");
        Assert.Equal("LightDarkS", SpriteOf("LightBtn"));
        Assert.True(ConstantClass.CarHeadLights2);
        Do("click LightBtn");
        Assert.Equal("NoLightS", SpriteOf("LightBtn"));
        Assert.False(ConstantClass.CarHeadLights1 || ConstantClass.CarHeadLights2);

        // Turning the right indicator on while the hazard warning is on switches the warning off,
        // and the two sprites show which of them is pressed.
        Do("click WarningButton", "click RightIndicatorBtn");
        Assert.True(ConstantClass.RI && ConstantClass.RightIndicatorLight);
        Assert.False(ConstantClass.CautionLights);
        Assert.Equal("PressedRightIndicator", SpriteOf("RightIndicatorBtn"));
        Assert.Equal("WarningSimple", SpriteOf("WarningButton"));
        // A second click on the same indicator switches it off, which leaves neither indicator
        // flag set.
        Do("click RightIndicatorBtn");
        Assert.False(ConstantClass.RI || ConstantClass.LI);
        // The reverse order also excludes: pressing the warning after the left indicator clears
        // the left light and restores that button's plain sprite.
        Do("click LeftIndicatorBtn", "click WarningButton");
        Assert.True(ConstantClass.CautionLights);
        Assert.False(ConstantClass.LeftIndicatorLight);
        Assert.Equal("LeftIndicatorSimple", SpriteOf("LeftIndicatorBtn"));
        Assert.Equal("PressedWarning", SpriteOf("WarningButton"));
    }

    [Fact]
    public void WeatherCyclesAndTheButtonRestsThreeSeconds()
    {
        // Each accepted click moves the weather one step: none, then rain, then snow, then none
        // again.
        Do("click RainSnowButton");
        Assert.True(Shown("Rain"));
        Assert.Equal("RainS", SpriteOf("RainSnowButton"));
        // A click within three seconds of the last one is refused because the Button is disabled,
        // so snow does not appear and only the message is written.
        Do("click RainSnowButton");
        Assert.Contains("RainSnowButton does nothing: its Button is disabled", Output.ToString());
        Assert.False(Shown("Snow"));
        // After three seconds of waiting the button accepts clicks again.
        Do("wait 3", "click RainSnowButton");
        Assert.True(Shown("Snow"));
        Assert.False(Shown("Rain"));
        Do("wait 3", "click RainSnowButton");
        Assert.False(Shown("Snow") || Shown("Rain"));
        Assert.Equal("NothingS", SpriteOf("RainSnowButton"));
    }

    [Fact]
    public void SkyCyclesDayEveningNight()
    {
        Skybox sky = Find("SkyBoxCamera").GetComponent<Skybox>();
        // The same three-second rest applies here: each click moves the skybox material from day
        // to evening to night and back to day, and shows the matching sky object.
        Do("click SkyboxButton");
        Assert.Equal("EveningSkyBoxMaterial", sky.material.name);
        Assert.True(Shown("Evening") && !Shown("Day"));
        Do("wait 3", "click SkyboxButton");
        Assert.Equal("NightSkyBoxMaterial", sky.material.name);
        Assert.Equal("NightS", SpriteOf("SkyboxButton"));
        Do("wait 3", "click SkyboxButton");
        Assert.Equal("DaySkyBoxMaterial", sky.material.name);
        Assert.True(Shown("Day") && !Shown("Night"));
    }

    [Fact]
    public void UnfastenedBeltCostsPointsUntilFastened()
    {
        // Driving unbelted costs a first penalty after 1 s and then one every 10 s: the count is
        // still 1 at 10.9 s and becomes 2 at 11 s.
        Do("wait 1");
        Assert.Equal(1, PointsPopUp.LevelFailCounter);
        Assert.True(Find("SeatBeltBtn").GetComponent<Animation>().isPlaying);
        Do("wait 9.9");
        Assert.Equal(1, PointsPopUp.LevelFailCounter);
        Do("wait 0.1");
        Assert.Equal(2, PointsPopUp.LevelFailCounter);
        // Fastening the belt stops further penalties over the next 20 s and saves 100 points (0 +
        // 100). It also stops the blinking animation and disables the button.
        Do("click SeatBeltBtn", "wait 20");
        Assert.Equal(2, PointsPopUp.LevelFailCounter);
        Assert.Equal(100, Saved(ConstantClass.PointsPlayerPrefs));
        Assert.False(Find("SeatBeltBtn").GetComponent<Animation>().isPlaying);
        Assert.False(Find("SeatBeltBtn").GetComponent<Button>().enabled);
    }

    [Fact]
    public void RewardsAndPenaltiesChangeBothPointTotals()
    {
        // Starting from 1000 saved points, the belt adds 100 (1100). Driving to (0, 40) without
        // the left indicator then costs 50 (1050), while the level's own points go 100 − 50 = 50
        // and health drops to 2.
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, 1000);
        Do("click SeatBeltBtn");
        Assert.Equal(1100, Saved(ConstantClass.PointsPlayerPrefs));
        Assert.Equal("+100 Seat belt fastened", TextOf("PointsGainedText"));
        Do("drive 0 40 4");
        Assert.Equal(1050, Saved(ConstantClass.PointsPlayerPrefs));
        Assert.Equal(50, ConstantClass.points);
        Assert.Equal("-50 No left indicator", TextOf("PointsLostText"));
        Assert.Equal("2", TextOf("Health"));
        // The points-lost pop-up is hidden again within three seconds.
        Do("wait 3");
        Assert.False(Shown("PointsLostPopUp"));
    }

    [Fact]
    public void ThirdPenaltyFailsTheLevelOnce()
    {
        // Ten seconds in there are two penalties, the unfastened belt at 1 s and the missing left
        // indicator. The belt's repeat at 11 s is the third, which fails the level before 11.5 s.
        Do("drive 0 40 4", "wait 6");
        Assert.Equal(2, PointsPopUp.LevelFailCounter);
        Assert.True(Shown("Health"));
        Do("wait 1.5");
        Assert.True(Shown("levelFailedPopUp"));
        Assert.False(Shown("Health"));
        // Three 50-point penalties starting from 0 leave the saved total at 0, not below it.
        Assert.Equal(0, Saved(ConstantClass.PointsPlayerPrefs));
        // Time stops about two seconds after the failed pop-up appears.
        Do("wait 2.1");
        Assert.Equal(0, Time.timeScale);
        // The menu's start ad and the level's end ad.
        Assert.Equal(3, Output.ToString().Split("interstitial shown at place 3").Length);
    }

    [Fact]
    public void TurnsTakenWithTheirIndicatorsEarnPoints()
    {
        // With the belt and the left indicator on, the route along z to 60 and then along x to −60
        // takes the left turn. The flag is set, the LeftTurn check is used up and NoLeftTurn
        // stays.
        Do("click SeatBeltBtn", "click LeftIndicatorBtn", "drive 0 60 6", "drive -60 60 6");
        Assert.True(ConstantClass.LeftTurn);
        Assert.False(Find("LeftTurn"));
        Assert.True(Find("NoLeftTurn"));
        Do("click RightIndicatorBtn", "drive -60 110 5");
        Assert.True(ConstantClass.RightTurn);
        Assert.False(Find("RightTurn"));
        Assert.True(Find("NoRightTurn"));
        // 300 is 100 for the belt plus 100 for each of the two turns, and no penalty is counted.
        Assert.Equal(300, Saved(ConstantClass.PointsPlayerPrefs));
        Assert.Equal(0, PointsPopUp.LevelFailCounter);
    }

    [Theory]
    // No indicator; indicator on but the turn missed; turn taken but the indicator switched off.
    [InlineData("drive 0 60 6|drive -60 60 6", "NoLeftTurn", "-50 Wrong left turn")]
    [InlineData("drive 0 60 6|click LeftIndicatorBtn|drive 0 70 1|drive -25 70 3|drive -25 60 1|drive -60 60 3", "NoLeftTurn", "-50 Wrong left turn")]
    [InlineData("drive 0 60 6|click LeftIndicatorBtn|drive -25 60 3|click LeftIndicatorBtn|drive -60 60 3", "NoLeftTurn", "-50 Wrong left turn")]
    [InlineData("drive -60 60 9|drive -60 110 5", "NoRightTurn", "-50 Wrong right turn")]
    [InlineData("drive -60 60 9|click RightIndicatorBtn|drive -70 60 1|drive -70 85 3|drive -60 85 1|drive -60 110 3", "NoRightTurn", "-50 Wrong right turn")]
    [InlineData("drive -60 60 9|click RightIndicatorBtn|drive -60 85 3|click RightIndicatorBtn|drive -60 110 3", "NoRightTurn", "-50 Wrong right turn")]
    public void TurnCheckCostsUnlessIndicatorOnAndTurnTaken(string route, string check, string penalty)
    {
        // Fastening the belt first keeps its penalty away, so the only points-lost text is the
        // turn's.
        Do("click SeatBeltBtn");
        // Each route is a single string of commands separated by '|'.
        Do(route.Split('|'));
        Assert.Equal(penalty, TextOf("PointsLostText"));
        // In every failing case the no-turn check object is used up once it has charged.
        Assert.False(Find(check));
    }

    [Fact]
    public void ParkingOnTheZoneScoresAndCompletesTheLevel()
    {
        // The car drives onto the parking zone, arriving at 9 s, and stays; one second into the
        // stay the time bar's x scale lies between 0.3 and 0.6.
        Do("click SeatBeltBtn", "drive -30 0 3", "drive -60 130 6", "wait 1");
        Assert.InRange(Find("timeBar").transform.localScale.x, 0.3f, 0.6f);
        // About two seconds on the zone completes the stay: the bar is hidden and 500 points are
        // added to the belt's 100.
        Do("wait 1");
        Assert.False(Shown("timeBarParent"));
        Assert.Equal(600, Saved(ConstantClass.PointsPlayerPrefs));
        // The completed pop-up follows 2.5 s later.
        Do("wait 2.5");
        Assert.True(Shown("levelCompetedPopUp"));
    }

    [Fact]
    public void LeavingTheZoneEarlyResetsTheParkingTimer()
    {
        // Leaving the zone 1.5 s into the stay resets WheelHitCheck.timer to 2 and shows the bar's
        // frame without the bar.
        Do("click SeatBeltBtn", "drive -30 0 3", "drive -60 130 6", "wait 1.5", "drive -60 110 0.5");
        Assert.Equal(2, Find("Car0").GetComponent<WheelHitCheck>().timer);
        Assert.True(Shown("timeBarParent") && !Shown("timeBar"));
        // Back on the zone as the checks of the first stay come due: only a full new stay scores.
        Do("drive -60 130 0.5", "wait 1");
        // One second into the new stay only the belt's 100 are saved.
        Assert.Equal(100, Saved(ConstantClass.PointsPlayerPrefs));
        Do("wait 1.5");
        // Once the new stay has lasted 2.5 s, the 500 are added for a total of 600.
        Assert.Equal(600, Saved(ConstantClass.PointsPlayerPrefs));
    }

    [Fact]
    public void CompletingTheHighestLevelUnlocksTheNextAndStopsTime()
    {
        // The finished stay and the 4.5 s after it complete the level. The saved unlock becomes 2,
        // the completion sound replaces the gameplay sound, the HUD hides and the end ad is shown,
        // and time stops only 2 s later.
        Do("click SeatBeltBtn", "drive -30 0 3", "drive -60 130 6", "wait 4.5");
        Assert.Equal(2, Saved(ConstantClass.Level_Last_Unlock));
        Assert.True(Find("LevelCompleteSound").GetComponent<AudioSource>().isPlaying);
        Assert.False(Find("GameplaySound").GetComponent<AudioSource>().isPlaying);
        Assert.False(Shown("HUD"));
        Assert.Contains("Ad: interstitial shown at place 3", Output.ToString());
        Assert.Equal(1, Time.timeScale);
        Do("wait 2");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ReplayingALowerLevelUnlocksNothing()
    {
        // With a higher level already unlocked, completing this one leaves the saved value at 3
        // instead of lowering it.
        PlayerPrefs.SetInt(ConstantClass.Level_Last_Unlock, 3);
        Do("click SeatBeltBtn", "drive -30 0 3", "drive -60 130 6", "wait 4.5");
        Assert.True(Shown("levelCompetedPopUp"));
        Assert.Equal(3, Saved(ConstantClass.Level_Last_Unlock));
    }

    [Fact]
    public void TimeRunningOutFailsTheLevelOnce()
    {
        // At 119.5 s the clock already reads 00:00, but the level has not failed yet. It fails
        // within the next 0.2 s with the failed sound and a hidden HUD, and time stops 2 s later.
        Do("click SeatBeltBtn", "wait 119.5");
        Assert.Equal("00:00", TextOf("Timer"));
        Assert.False(Shown("levelFailedPopUp"));
        Do("wait 0.2");
        Assert.True(Shown("levelFailedPopUp"));
        Assert.False(Shown("HUD"));
        Assert.True(Find("LevelFailedSound").GetComponent<AudioSource>().isPlaying);
        Do("wait 2");
        Assert.Equal(0, Time.timeScale);
        // Split yields one more part than there are matches, so 3 parts means the place-3 ad was
        // shown exactly twice.
        Assert.Equal(3, Output.ToString().Split("interstitial shown at place 3").Length);
    }

    [Fact]
    public void PauseResumeAndRestart()
    {
        // Pausing sets the time scale to 0, opens the paused pop-up and shows the ad at place 5.
        // Resuming restores scale 1 and the gameplay sound.
        Do("click Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("levelPausedPopUp"));
        Assert.Contains("Ad: interstitial shown at place 5", Output.ToString());
        Do("click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find("GameplaySound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Shown("HUD") && !Shown("levelPausedPopUp"));

        // Restarting from the pause menu reloads scene 4 and clears the indicator, light, rain and
        // pause flags set before it. Time runs again and the objectives panel is shown.
        Do("click LeftIndicatorBtn", "click LightBtn", "click RainSnowButton", "click Pause", "click PauseRestart");
        Assert.Equal(4, Application.loadedLevel);
        Assert.False(ConstantClass.LI || ConstantClass.LeftIndicatorLight || ConstantClass.CarHeadLights1 || ConstantClass.Rain || ConstantClass.isLevelPaused);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("ObjectivesPanel"));
    }

    [Fact]
    public void SpeedometerFollowsTheCar()
    {
        Do("click SeatBeltBtn", "drive 0 22 2");
        // 11 m/s is 39.6 km/h: the needle at -(-20 + 180 * 39.6 / 160 * 0.85).
        Assert.Equal("39", TextOf("speedText"));
        // With a precision of 1, Assert.Equal rounds both values to one decimal, so −17.8675
        // matches −17.9. The speed text 39 is 39.6 km/h cut down to a whole number.
        Assert.Equal(-17.9f, Find("needle").transform.eulerAngles.z, 1);
    }

    [Fact]
    public void PathCarWaitsForThePlayerAndTheRedSignal()
    {
        Transform pathCar = Find("PathCar").transform;
        // Driving to (22, 4) in one second puts the player where the path car halts. The path car
        // keeps its z and its wheel AutoMoveAndRotate components are disabled until the player
        // moves on to (0, 4).
        Do("click SeatBeltBtn", "drive 22 4 1");
        float z = pathCar.position.z;
        Do("wait 2");
        Assert.Equal(z, pathCar.position.z);
        Assert.False(Find("PathCarWheel0").GetComponent<AutoMoveAndRotate>().enabled);
        Do("drive 0 4 1", "wait 1");
        Assert.True(pathCar.position.z > z);
        Assert.True(Find("PathCarWheel3").GetComponent<AutoMoveAndRotate>().enabled);
        // Twenty seconds later the path car has stopped again, at a z between 30 and 35, for the
        // red signal.
        Do("wait 20");
        z = pathCar.position.z;
        Do("wait 2");
        Assert.Equal(z, pathCar.position.z);
        Assert.InRange(z, 30, 35);
    }

    [Fact]
    public void WanderingCarGoesFromTargetToTargetAndWaitsByTheTruck()
    {
        Transform car = Find("TrafficCar").transform;
        // Within 5 s the wandering car is within 15 m of Target2. By 15 s it has stopped 19 to 20
        // m from the truck and stays there.
        Do("wait 5");
        Assert.InRange(Vector3.Distance(car.position, Find("Target2").transform.position), 0, 15);
        Do("wait 10");
        Vector3 stopped = car.position;
        Do("wait 5");
        Assert.Equal(stopped, car.position);
        Assert.InRange(Vector3.Distance(car.position, Find("Truck").transform.position), 19, 20);
        // Moving the truck far away lets the car drive on within a second.
        Find("Truck").transform.position = new Vector3(200, 0, 200);
        Do("wait 1");
        Assert.NotEqual(stopped, car.position);
    }

    [Fact]
    public void ObjectivesPanelSwitchesItsLists()
    {
        // After a restart the please-wait screen shows for the first half second without the HUD,
        // and by one second the Start button has replaced it.
        Do("click Pause", "click PauseRestart", "wait 0.5");
        Assert.True(Shown("PleaseWait") && !Shown("Start") && !Shown("HUD"));
        Do("wait 0.5");
        Assert.True(Shown("Start") && !Shown("PleaseWait"));
        // The tips list opens and closes with its own buttons, and Start hides the panel and
        // brings up the HUD.
        Do("click ShowTips");
        Assert.True(Shown("Tips"));
        Do("click HideTips");
        Assert.False(Shown("Tips"));
        Do("click Start");
        Assert.True(Shown("HUD") && !Shown("ObjectivesPanel"));
    }
}
