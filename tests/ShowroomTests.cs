/*
 * Checks the car showroom and level select, reached by clicking Play and then Go. The tests cover
 * paging through six cars with the up and down arrows, the price text and three spec bars, buying
 * cars with points saved in PlayerPrefs, level unlocking, and which car appears in Gameplay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShowroomTests : Play
{
    /// <summary>
    /// Joins the fillAmount of SpecsImages0 to SpecsImages2, each with at most two decimals, so car
    /// 0 gives "0.2 0.3 0.1".
    /// </summary>
    static string Bars()
    {
        return string.Join(" ", Enumerable.Range(0, 3).Select(i => Find("SpecsImages" + i).GetComponent<Image>().fillAmount.ToString("0.##")));
    }

    /// <summary>
    /// Counts how many of Car0 to Car5 exist, so exactly one car on show gives 1.
    /// </summary>
    static int CarsShown()
    {
        return Enumerable.Range(0, 6).Count(i => Shown("Car" + i));
    }

    [Fact]
    public void BrowsingShowsOneCarWithItsPriceAndBars()
    {
        Do("click Play", "click Go");
        // At car 0 the up arrow is hidden.
        Assert.False(Shown("up"));
        Assert.Equal("0", TextOf("PriceTxt"));
        Assert.Equal("0.2 0.3 0.1", Bars());
        // Four downs reach car 4, whose bars are 0.6, 0.7 and 0.5.
        Do("click down", "click down", "click down", "click down");
        Assert.Equal("0.6 0.7 0.5", Bars());
        // A fifth down reaches Car5, the last car, which hides the down arrow and costs 35000.
        Do("click down");
        Assert.True(Shown("Car5"));
        Assert.Equal(1, CarsShown());
        Assert.False(Shown("down"));
        Assert.True(Shown("up"));
        Assert.Equal("35000", TextOf("PriceTxt"));
        Assert.Equal("0.7 0.8 0.6", Bars());
        Do("click up");
        Assert.True(Shown("Car4"));
        Assert.Equal(1, CarsShown());
    }

    [Fact]
    public void BuyingWithEnoughPointsOwnsAndSelectsTheCar()
    {
        PlayerPrefs.SetInt(ConstantClass.Car0PlayerPrefs, 1);
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, 6000);
        Do("click Play", "click Go", "click down", "click BuyBtn");
        // Car 1 costs 5000 points, so 6000 - 5000 = 1000 remains.
        Assert.Equal(1000, Saved(ConstantClass.PointsPlayerPrefs));
        Assert.Equal(1, Saved(ConstantClass.Car1PlayerPrefs));
        Assert.False(Shown("BuyBtn"));
        Assert.True(Shown("NextButton"));
        Assert.Equal(1, ConstantClass.CarSelected);
        Assert.False(Shown("Store"));
    }

    [Fact]
    public void BuyingWithoutEnoughPointsOpensTheStoreAndSpendsNothing()
    {
        // This is one point short of car 1's 5000, so the store opens and nothing is spent.
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, 4999);
        Do("click Play", "click Go", "click down", "click BuyBtn");
        Assert.True(Shown("Store"));
        Assert.Equal(4999, Saved(ConstantClass.PointsPlayerPrefs));
        Assert.Equal(0, Saved(ConstantClass.Car1PlayerPrefs));
        Assert.False(Shown("NextButton"));
    }

    [Fact]
    public void OnlyUnlockedLevelsStart()
    {
        PlayerPrefs.SetInt(ConstantClass.Car0PlayerPrefs, 1);
        Do("click Play", "click Go", "click NextButton");
        // Opening the level select saves 1 as the last unlocked level and shows interstitial place
        // 2.
        Assert.Equal(1, Saved(ConstantClass.Level_Last_Unlock));
        Assert.Contains("Ad: interstitial shown at place 2", Output.ToString());
        // Level1's first child is inactive, while Level2's first child is active.
        Assert.False(Find("Level1").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Find("Level2").transform.GetChild(0).gameObject.activeSelf);
        // Hovering Level3 shows Image3 and not Image1.
        Do("hover Level3");
        Assert.True(Shown("Image3"));
        Assert.False(Shown("Image1"));
        Do("click Level2");
        Assert.Equal(3, Application.loadedLevel);
        Do("click Level1");
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(1, ConstantClass.LevelNumber);
    }

    [Fact]
    public void OnlyTheSelectedOwnedCarIsDriven()
    {
        PlayerPrefs.SetInt(ConstantClass.Car0PlayerPrefs, 1);
        PlayerPrefs.SetInt(ConstantClass.Car2PlayerPrefs, 1);
        Do("click Play", "click Go", "click down", "click down", "click NextButton", "click Level1");
        Assert.True(Shown("Car2"));
        Assert.Equal(1, CarsShown());
        Assert.Contains("Ad: banner hidden", Output.ToString());

        // Car 3 is not owned, so reloading Gameplay and waiting 0.1 shows no car.
        ConstantClass.CarSelected = 3;
        Application.LoadLevel("Gameplay");
        Do("wait 0.1");
        Assert.Equal(0, CarsShown());
    }
}
