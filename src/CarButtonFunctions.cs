/*
 * Handles the dashboard buttons of a driving scene. Each press moves a small state machine kept in
 * ConstantClass flags and swaps the button sprite to match. The lights cycle through three states,
 * the weather through none, rain and snow, and the sky through day, evening and night, while the
 * left, right and hazard signals exclude each other. The weather and sky buttons lock for three
 * seconds after each press, and the seat-belt reminder repeats on a timer until SeatBelt is
 * pressed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ConsoliAdmob;
using DG.Tweening;

public class CarButtonFunctions : MonoBehaviour {

    //Images to be used in case of light;
    public Sprite PressedSeatBelt;
    /// <summary>
    /// Each Pressed sprite marks a lit signal or a fastened belt, and its Simple partner marks the
    /// idle state; the prompts below swap between the two.
    /// </summary>
    public Sprite PressedWarning;
    public Sprite PressedLeftIndicator;
    public Sprite PressedRightIndicator;
    public Sprite SeatBeltSimple;
    public Sprite WarningSimple;
    public Sprite LeftIndicatorSimple;
    public Sprite RightIndicatorSimple;
    public Sprite LightS;
    public Sprite LightDarkS;
    public Sprite NoLightS;
    public Sprite DayS;
    public Sprite EveningS;
    public Sprite NightS;
    public Sprite RainS;
    public Sprite SnowS;
    public Sprite NothingS;
    public GameObject RainSnowButton;
    public GameObject SkyboxButton;

    //Game Objects Needed
    public GameObject SeatBeltBtn;
    public GameObject LightBtn;
    public GameObject WarningButton;
    public GameObject LeftIndicatorBtn;
    public GameObject RightIndicatorBtn;
    public GameObject SkyBoxCamera;
    public Material DaySkyBoxMaterial;
    public Material NightSkyBoxMaterial;
    public Material EveningSkyBoxMaterial;
    public GameObject Day, Evening, Night, Rain, Snow;
    public float SteerValue, SteerValueFloor;
    public GameObject LeftIndicatorButton;
    public GameObject RightIndicatorButton;

    //Booleans needed
    public bool LIndicator;
    public bool RIndicator;
    public bool seatBelt;
    /// <summary>
    /// This holds the belt's Image and Animation, while SeatBeltBtn, which differs only in case,
    /// holds the Button that SeatBelt disables.
    /// </summary>
    public GameObject seatBeltBtn;
    public bool WrongTurn;
    public bool OnTimeCheck;
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
    void FixedUpdate()
    {
    }
    public void CarLightsPrompt()
    {
        // Two flags encode three states: neither set, only the first set, or both set. Each press
        // moves one step, and a press with only the second flag set matches no branch and changes
        // nothing.
        if (!ConstantClass.CarHeadLights1 && !ConstantClass.CarHeadLights2)
            {
                ConstantClass.CarHeadLights1 = true;
                LightBtn.GetComponent<Image>().sprite = LightS;            
        }
        else if (ConstantClass.CarHeadLights1 && !ConstantClass.CarHeadLights2)
            {
                ConstantClass.CarHeadLights2 = true;
                LightBtn.GetComponent<Image>().sprite = LightDarkS;        
        }
        else if (ConstantClass.CarHeadLights2 && ConstantClass.CarHeadLights1)
            {
                LightBtn.GetComponent<Image>().sprite = NoLightS;
                ConstantClass.CarHeadLights1 = false ;
                ConstantClass.CarHeadLights2 = false ;
            }   
    }
    public void RainSnowPrompt()
    {
        // Rain stays true while snow shows, so the states run none, Rain, Rain plus Snow, then
        // none again; Snow set without Rain matches no branch.
        if (!ConstantClass.Snow && !ConstantClass.Rain)
        {
            ConstantClass.Rain = true;
            ConstantClass.Snow = false;
            Rain.SetActive(true);
            RainSnowButton.GetComponent<Image>().sprite = RainS;
            // Both the Button and the Image raycast are turned off, so the press cannot repeat
            // until RainSnowButtonWait restores them.
            RainSnowButton.GetComponent<Button>().enabled = false;
            RainSnowButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(RainSnowButtonWait(3));
            Debug.Log("Here");
        }
        else if (!ConstantClass.Snow && ConstantClass.Rain)
        {
            ConstantClass.Snow = true;
            Snow.SetActive(true);
            Rain.SetActive(false);
            RainSnowButton.GetComponent<Image>().sprite = SnowS;
            RainSnowButton.GetComponent<Button>().enabled = false;
            RainSnowButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(RainSnowButtonWait(3));
            Debug.Log("There");
        }
        else if (ConstantClass.Rain && ConstantClass.Snow)
        {
            ConstantClass.Snow = false;
            ConstantClass.Rain = false;
            Rain.SetActive(false);
            Snow.SetActive(false);
            RainSnowButton.GetComponent<Image>().sprite = NothingS;
            RainSnowButton.GetComponent<Button>().enabled = false;
            RainSnowButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(RainSnowButtonWait(3));
            Debug.Log("Where");
        }
    }
    public void LeftIndicatorPrompt()
    {
        // Clearing the hazard and right flags first keeps at most one of the three signals lit;
        // the other buttons' sprites are reset only when this indicator turns on.
        ConstantClass.CautionLights = false;
        ConstantClass.RightIndicatorLight = false;
        if(!ConstantClass.LeftIndicatorLight)
            {
                ConstantClass.LeftIndicatorLight = true;
                // Only this method sets or clears LI, so pressing the right or hazard button
                // leaves it unchanged even though LeftIndicatorLight is cleared.
                ConstantClass.LI = true;
                LeftIndicatorBtn.GetComponent<Image>().sprite = PressedLeftIndicator;
                WarningButton.GetComponent<Image>().sprite = WarningSimple;
                RightIndicatorBtn.GetComponent<Image>().sprite = RightIndicatorSimple;
        }
        else
            {
                ConstantClass.LI = false;
                ConstantClass.LeftIndicatorLight = false;
                LeftIndicatorBtn.GetComponent<Image>().sprite = LeftIndicatorSimple;
        }
    }
    public void RightIndicatorPrompt()
    {
        ConstantClass.CautionLights = false;
        ConstantClass.LeftIndicatorLight = false;
        if (!ConstantClass.RightIndicatorLight)
            {
                ConstantClass.RightIndicatorLight = true;
                // RI follows the same rule as LI: only this method changes it.
                ConstantClass.RI = true;
                RightIndicatorBtn.GetComponent<Image>().sprite = PressedRightIndicator;
                LeftIndicatorBtn.GetComponent<Image>().sprite = LeftIndicatorSimple;
                WarningButton.GetComponent<Image>().sprite = WarningSimple;
        }
        else
            {
                ConstantClass.RI = false;
                ConstantClass.RightIndicatorLight = false;
                RightIndicatorBtn.GetComponent<Image>().sprite = RightIndicatorSimple;        
        }
    }
    public void CautionButtonPrompt()
    {
        // The hazard press clears both indicator flags but leaves LI and RI untouched.
        ConstantClass.LeftIndicatorLight = false;
        ConstantClass.RightIndicatorLight = false;
        if (!ConstantClass.CautionLights)
        {
            ConstantClass.CautionLights = true;
            WarningButton.GetComponent<Image>().sprite = PressedWarning;
            RightIndicatorBtn.GetComponent<Image>().sprite = RightIndicatorSimple;
            LeftIndicatorBtn.GetComponent<Image>().sprite = LeftIndicatorSimple;
            
        }
        else
            {
                ConstantClass.CautionLights = false;
                WarningButton.GetComponent<Image>().sprite = WarningSimple;            
        }
    }
    public void SeatBelt()
    {
        // Every call awards the belt points through PointsPopUp again, so the Button on
        // SeatBeltBtn is disabled to block a second press from that button.
        seatBeltBtn.GetComponent<Image>().sprite = PressedSeatBelt;
        seatBelt = true;
        if(seatBelt)
        {
            seatBeltBtn.GetComponent<Animation>().Stop();
            PointsPopUp.Instance.SeatBeltOnPoints();
            SeatBeltBtn.GetComponent<Button>().enabled = false;
        }
    }
    public void SeatBeltPromptUpdate()
    {
        // While the belt is off, each call reports through PointsPopUp.SeatBeltPoints and plays
        // the button animation. Once the belt is fastened, CancelInvoke stops every pending Invoke
        // on this component and ends the repeat.
        if (!seatBelt)
        {
            PointsPopUp.Instance.SeatBeltPoints();
            seatBeltBtn.GetComponent<Animation>().Play();
        }
        else
            CancelInvoke();
    }
    public void SeatBeltPrompt()
    {
        // OnTimeCheck lets the reminder start only once, so repeat calls add no second schedule.
        // Checks run 1 second after the call and then every 10 seconds, at 1, 11, 21 seconds and
        // so on, until the belt is fastened.
        if (!OnTimeCheck)
        {
            InvokeRepeating("SeatBeltPromptUpdate", 1f, 10f);
            OnTimeCheck = true;
        }
    }
    public void SkyBoxChange()
    {
        // Evening stays true at night, so the states run day, evening, evening plus night, then
        // day again; Night set without Evening matches no branch. Each step also swaps the skybox
        // material on SkyBoxCamera.
        if (!ConstantClass.Night && !ConstantClass.Evening)
        {
            ConstantClass.Evening = true;
            ConstantClass.Night = false;
            Evening.SetActive(true);
            // Day is turned off only here and turned back on only on the return to day.
            Day.SetActive(false);
            SkyBoxCamera.GetComponent<Skybox>().material = EveningSkyBoxMaterial;
            SkyboxButton.GetComponent<Image>().sprite = EveningS;
            SkyboxButton.GetComponent<Button>().enabled = false;
            SkyboxButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(SkyBoxButtonWait(3));
            Debug.Log("Here");
        }
        else if (!ConstantClass.Night && ConstantClass.Evening)
        {
            ConstantClass.Night = true;
            Night.SetActive(true);
            Evening.SetActive(false);
            SkyBoxCamera.GetComponent<Skybox>().material = NightSkyBoxMaterial ;
            SkyboxButton.GetComponent<Image>().sprite = NightS;
            SkyboxButton.GetComponent<Button>().enabled = false;
            SkyboxButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(SkyBoxButtonWait(3));
            Debug.Log("There");
        }
        else if (ConstantClass.Evening && ConstantClass.Night)
        {
            ConstantClass.Night= false;
            ConstantClass.Evening = false;
            Evening.SetActive(false);
            Night.SetActive(false);
            Day.SetActive(true);
            SkyBoxCamera.GetComponent<Skybox>().material = DaySkyBoxMaterial;
            SkyboxButton.GetComponent<Image>().sprite = DayS;
            SkyboxButton.GetComponent<Button>().enabled = false;
            SkyboxButton.GetComponent<Image>().raycastTarget = false;
            StartCoroutine(SkyBoxButtonWait(3));
            Debug.Log("Where");
        }
    }
    IEnumerator SkyBoxButtonWait(float waitTime)
    {
        // WaitForSeconds counts scaled time, so while the time scale is 0 the button stays locked
        // until time runs again.
        yield return new WaitForSeconds(waitTime);
        SkyboxButton.GetComponent<Button>().enabled = true;
        SkyboxButton.GetComponent<Image>().raycastTarget = true;
       
    }
    IEnumerator RainSnowButtonWait(float waitTime)
    {
        // This releases the weather button's lock, with the same dependence on the time scale.
        yield return new WaitForSeconds(waitTime);
        RainSnowButton.GetComponent<Button>().enabled = true;
        RainSnowButton.GetComponent<Image>().raycastTarget = true;
       
    }
}
