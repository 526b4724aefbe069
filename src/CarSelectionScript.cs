/*
 * Drives a car-selection screen: Left and Right step a shared index through carArray so one car
 * shows at a time, and each step refreshes the spec bars (CarSpecs) and the price text (CarPrice).
 * Ownership is kept in PlayerPrefs under the ConstantClass.Car0–Car6 keys, where 1 means owned and
 * a key never written reads as 0. Every frame, Update rechecks ownership to swap the Buy button
 * for the Next button, then updates which arrows are visible. CarPurchase spends the points stored
 * under ConstantClass.PointsPlayerPrefs, and CarPrice writes the owned car on show to
 * ConstantClass.CarSelected.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelectionScript : MonoBehaviour
{
    public GameObject NextButton;

    /// <summary>
    /// Price of car 0. CarPrice keeps it at 0, so buying car 0 costs no points but still needs a
    /// Buy press to set its key.
    /// </summary>
    int Price0 = 0;
    /// <summary>
    /// Price of whichever of cars 1–6 CarPrice priced last. The 1000 set here is replaced once
    /// carNumber reaches 1. CarPurchase reads this field, so CarPrice must have run for the current
    /// car before a purchase.
    /// </summary>
    int Price1 = 1000;
    public Text PriceTxt;
    public GameObject BuyBtn;

    int carLastUnlock;
    public AudioSource ClickSound;


    /// <summary>
    /// Index of the car on show in carArray. Left and Right move it in step with carNumber, and
    /// LeftRightMain compares it with numberOfcar to hide the arrows at the ends.
    /// </summary>
    int downNumber;
    int upNumber;
    /// <summary>
    /// Set in the Inspector. LeftRightMain treats numberOfcar - 1 as the last index, so it should
    /// match carArray.Length.
    /// </summary>
    public int numberOfcar;
    /// <summary>
    /// Car index used for prices, specs and ownership keys. Those methods have a branch only for
    /// values 0–6.
    /// </summary>
    int carNumber;
    public GameObject[] carArray;
    public GameObject up;
    public GameObject down;
    /// <summary>
    /// Opened by CarPurchase when the points fall short of the price of a car not yet owned.
    /// </summary>
    public GameObject Store;
    
    void Awake()
    {

     
    

    }


    // Start is called before the first frame update
    void Start()
    {
        
        if (PriceTxt != null)
        {
            PriceTxt.text = Price0.ToString();
        }
        if (up != null)
        {
            // The first car is shown at start, so the up arrow begins hidden. LeftRightMain keeps
            // both arrows in sync from the first Update on.
            up.SetActive(false);
        }
        // With carNumber still 0, these fill the bars and price for car 0 and set CarSelected to 0
        // if car 0 is owned.
        CarSpecs();
        CarPrice();
      
    }

    // Update is called once per frame
    void Update()

    {
        // Ownership is polled every frame instead of after each purchase, so the Buy/Next swap
        // follows a successful CarPurchase on the next frame with no extra call.
        CarPurchaseCheck();
        LeftRightMain();
    }

    /// <summary>
    /// Routes UI presses by the pressed button's tag. Any other tag, such as the Bought tag that
    /// CarPurchaseCheck gives BuyBtn, matches no branch, so no click sound plays and nothing else
    /// happens.
    /// </summary>
    public void CarsSelectionButtonHandler(Button CarSelectionButton)
    {
        if (CarSelectionButton.tag == "Right")
        {
            ButtonClick();
            Debug.Log("Right Button Clicked");

            Right();
        }
        if (CarSelectionButton.tag == "Left")
        {

            ButtonClick();
            Debug.Log("Left Button Clicked");

            Left();

        }
        if (CarSelectionButton.tag == "Buy")
        {
            Debug.Log("Buy Button Clicked");
            ButtonClick();
            CarPurchase();


        }

    }
    void fadein()
    {
        fadeout();
    }
    void fadeout()
    {

    }
    /// <summary>
    /// ClickSound must be assigned, since Play is called on it directly.
    /// </summary>
    void ButtonClick()
    {
        ClickSound.Play();
    }

    /// <summary>
    /// Hides down at the last index and up at index 0. With numberOfcar 7, down hides when
    /// downNumber is 6; with numberOfcar 1, both hide.
    /// </summary>
    public void LeftRightMain()
    {
        Debug.Log(numberOfcar + " Number of cars");
        if (downNumber == numberOfcar - 1)
        {
            down.SetActive(false);
        }
        else
        {
            down.SetActive(true);
        }

        if ( downNumber == 0)
        {
            up.SetActive(false);
        }
        else
        {
            up.SetActive(true);
        }
    }

   
    /// <summary>
    /// Needs downNumber of at least 1 on entry: after the decrement it shows carArray[downNumber]
    /// and hides the slot to its right. For example, from 2 it shows car 1 and hides car 2. Price
    /// and specs are refreshed for the new carNumber before the swap.
    /// </summary>
    public void Left()
    {
        Debug.Log("Left Button Clicked");
        downNumber -= 1;
        carNumber -= 1;
        CarPrice();
        
        CarSpecs();
        Debug.Log(downNumber + "DownNumber");
        carArray[downNumber].SetActive(true);
        carArray[downNumber + 1].SetActive(false);


    }
    /// <summary>
    /// Mirror of Left. It needs downNumber of at most carArray.Length - 2 on entry, since it then
    /// shows carArray[downNumber] and hides the slot before it.
    /// </summary>
    public void Right()
    {
        Debug.Log("Right Button Clicked");

        downNumber += 1;
        carNumber += 1;
        CarPrice();
       
        CarSpecs();
        Debug.Log(downNumber + " Down Number");
        carArray[downNumber].SetActive(true);
        carArray[downNumber - 1].SetActive(false);
    }

    /// <summary>
    /// When the car at carNumber reads 0, BuyBtn is shown and tagged "Buy" so the handler routes to
    /// CarPurchase, and NextButton is hidden. An owned car, or a carNumber outside 0–6, falls to
    /// the last branch, which shows NextButton and hides BuyBtn.
    /// </summary>
    public void CarPurchaseCheck()
    {
        if(PlayerPrefs.GetInt(ConstantClass.Car0PlayerPrefs) == 0 && carNumber==0)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            NextButton.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(ConstantClass.Car1PlayerPrefs) == 0 && carNumber == 1)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            NextButton.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(ConstantClass.Car2PlayerPrefs) == 0 && carNumber == 2)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            NextButton.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(ConstantClass.Car3PlayerPrefs) == 0 && carNumber == 3)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            NextButton.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(ConstantClass.Car4PlayerPrefs) == 0 && carNumber == 4)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            NextButton.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(ConstantClass.Car5PlayerPrefs) == 0 && carNumber == 5)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            NextButton.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(ConstantClass.Car6PlayerPrefs) == 0 && carNumber == 6)
        {
            BuyBtn.SetActive(true);
            BuyBtn.tag = "Buy";
            NextButton.SetActive(false);
        }
        else
        {
            NextButton.SetActive(true);
            BuyBtn.tag = "Bought";
            BuyBtn.SetActive(false);
            Debug.Log("----------------");
        }
    }

    /// <summary>
    /// The three bar images. CarSpecs sets their Image.fillAmount, which Unity clamps to 0–1, from
    /// the array for the car on show.
    /// </summary>
    [SerializeField]
    public GameObject[] SpecsImages = new GameObject[3];
    /// <summary>
    /// Per-car bar fills, one element per bar. Each array's suffix is one above the car index, so
    /// Amount1 serves car 0 and Amount7 serves car 6.
    /// </summary>
    public float[] SpecsImagesFillAmount1 = new float[3];
    public float[] SpecsImagesFillAmount2 = new float[3];
    public float[] SpecsImagesFillAmount3 = new float[3];
    public float[] SpecsImagesFillAmount4 = new float[3];
    public float[] SpecsImagesFillAmount5 = new float[3];
    public float[] SpecsImagesFillAmount6 = new float[3];
    public float[] SpecsImagesFillAmount7 = new float[3];


    /// <summary>
    /// Each car has its own array of three fill values for the spec bars.
    /// </summary>
    public void CarSpecs()
    {
        // Every SpecsImages entry needs an Image component. A carNumber outside 0–6 leaves the
        // bars unchanged.
        if (carNumber == 0)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount1[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount1[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount1[2];
        }
        if (carNumber == 1)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount2[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount2[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount2[2];
        }
        if (carNumber == 2)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount3[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount3[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount3[2];
        }
        if (carNumber == 3)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount4[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount4[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount4[2];
        }
        if (carNumber == 4)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount5[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount5[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount5[2];
        }
        if (carNumber == 5)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount6[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount6[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount6[2];
        }
        if (carNumber == 6)
        {
            SpecsImages[0].GetComponent<Image>().fillAmount = SpecsImagesFillAmount7[0];
            SpecsImages[1].GetComponent<Image>().fillAmount = SpecsImagesFillAmount7[1];
            SpecsImages[2].GetComponent<Image>().fillAmount = SpecsImagesFillAmount7[2];
        }

    }




    /// <summary>
    /// Shows the price of the car at carNumber and makes it ConstantClass.CarSelected only if it is
    /// owned. Browsing onto a locked car keeps the last owned car shown: showing owned car 2 and
    /// then locked car 3 leaves CarSelected at 2.
    /// </summary>
    public void CarPrice()
    {
     
        if (carNumber == 0)
        {
            Price0 = 0;
            PriceTxt.text = Price0.ToString();
            if (PlayerPrefs.GetInt(ConstantClass.Car0PlayerPrefs) == 1)
            {
                ConstantClass.CarSelected = 0;
            }
            
        }
        if (carNumber == 1)
        {
            // Prices rise with the index: 5000, 10000, 25000, 30000, 35000 and 40000 for cars 1–6.
            Price1 = 5000;
            PriceTxt.text = Price1.ToString();
            if (PlayerPrefs.GetInt(ConstantClass.Car1PlayerPrefs) == 1)
            {
                ConstantClass.CarSelected = 1;
            }
        }
        if (carNumber == 2)
        {
            Price1 = 10000;
            PriceTxt.text = Price1.ToString();

            if (PlayerPrefs.GetInt(ConstantClass.Car2PlayerPrefs) == 1)
            {
                ConstantClass.CarSelected = 2;
            }
        }
        if (carNumber == 3)
        {
            Price1 = 25000;
            PriceTxt.text = Price1.ToString();

            if (PlayerPrefs.GetInt(ConstantClass.Car3PlayerPrefs) == 1)
            {
                ConstantClass.CarSelected = 3;
            }
        }
        if (carNumber == 4)
        {
            Price1 = 30000;
            PriceTxt.text = Price1.ToString();

            if (PlayerPrefs.GetInt(ConstantClass.Car4PlayerPrefs) == 1)
            {
                ConstantClass.CarSelected = 4;
            }
        }
        if (carNumber == 5)
        {
            Price1 = 35000;
            PriceTxt.text = Price1.ToString();

            if (PlayerPrefs.GetInt(ConstantClass.Car5PlayerPrefs) == 1)
            {
                ConstantClass.CarSelected = 5;
            }
        }
        if (carNumber == 6)
        {
            Price1 = 40000;
            PriceTxt.text = Price1.ToString();

            if (PlayerPrefs.GetInt(ConstantClass.Car6PlayerPrefs) == 1)
            {
                ConstantClass.CarSelected = 6;
            }
        }
    }


    /// <summary>
    /// Buys the car at carNumber when the stored points cover its price. It subtracts and saves the
    /// points, then sets the car's key to 1. For example, 12000 points on car 2 (price 10000)
    /// leaves 2000 and marks Car2PlayerPrefs owned. If the points fall short and the car is still
    /// locked, Store opens instead; otherwise only the trailing CarPrice runs.
    /// </summary>
    public void CarPurchase()
    {
        if (carNumber == 0)
        {
            // With Price0 at 0, this test fails only if the stored points are negative.
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price0)
            {
                // Save flushes PlayerPrefs to disk, so the spend is kept even if the app stops
                // before Unity's own save.
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price0);
                PlayerPrefs.Save();
                PriceTxt.text = Price0.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car0PlayerPrefs, 1);
                PlayerPrefs.Save();
                Debug.Log("Unlocked");
            }
            else if (PlayerPrefs.GetInt(ConstantClass.Car0PlayerPrefs) == 0)
            {
                
                Store.SetActive(true);
            }
        }
        if (carNumber == 1)
        {
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price1)
            {
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price1);
                PlayerPrefs.Save();
                PriceTxt.text = Price1.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car1PlayerPrefs, 1);
                PlayerPrefs.Save();
                Debug.Log("Unlocked");
            }
            else if (PlayerPrefs.GetInt(ConstantClass.Car1PlayerPrefs) == 0)
            {
               
                Store.SetActive(true);
            }
        }
        if (carNumber == 2)
        {
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price1)
            {
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price1);
                PlayerPrefs.Save();
                PriceTxt.text = Price1.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car2PlayerPrefs, 1);
                PlayerPrefs.Save();
                Debug.Log("Unlocked");
            }
            else if (PlayerPrefs.GetInt(ConstantClass.Car2PlayerPrefs) == 0)
            {
                
                Store.SetActive(true);
            }
        }
        if (carNumber == 3 )
        {
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price1)
            {
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price1);
                PlayerPrefs.Save();
                PriceTxt.text = Price1.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car3PlayerPrefs, 1);
                PlayerPrefs.Save();
                Debug.Log("Unlocked");
            }
            else if (PlayerPrefs.GetInt(ConstantClass.Car3PlayerPrefs) == 0)
            {
                
                Store.SetActive(true);
                Debug.Log("Here");
            }

        }
        if (carNumber == 4)
        {
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price1)
            {
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price1);
                PlayerPrefs.Save();
                PriceTxt.text = Price1.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car4PlayerPrefs, 1);
                PlayerPrefs.Save();
                Debug.Log("Unlocked");
            }
            else if (PlayerPrefs.GetInt(ConstantClass.Car4PlayerPrefs) == 0)
            {
                
                Store.SetActive(true);
            }

        }
        if (carNumber == 5)
        {
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price1)
            {
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price1);
                PlayerPrefs.Save();
                PriceTxt.text = Price1.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car5PlayerPrefs, 1);
                PlayerPrefs.Save();
                Debug.Log("Unlocked");
            }
            else if (PlayerPrefs.GetInt(ConstantClass.Car5PlayerPrefs) == 0)
            {
                
                Store.SetActive(true);
            }

        }
        if (carNumber == 6)
        {
            if (PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) >= Price1)
            {
                PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) - Price1);
                PlayerPrefs.Save();
                PriceTxt.text = Price1.ToString();
                PlayerPrefs.SetInt(ConstantClass.Car6PlayerPrefs, 1);
                PlayerPrefs.Save();
                Debug.Log("Unlocked");
            }
            else if (PlayerPrefs.GetInt(ConstantClass.Car6PlayerPrefs) == 0)
            {
                
                Store.SetActive(true);
            }
        }
        // The car on show becomes the selected one once it is owned.
        CarPrice();

    }
}
