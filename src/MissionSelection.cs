/*
 * On start, shows an interstitial ad and seeds the unlocked-level count in PlayerPrefs from
 * UnlockedLevel if none is saved. It then hides the first child of each of that many children of
 * Level. LevelImagsOn shows a single preview image.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionSelection : MonoBehaviour
{
    public GameObject[] Images;



    public int UnlockedLevel;
    public GameObject Level;
    int currentUnlockLevel;


    void Awake()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {

        SelectionAd();
        
        if (!PlayerPrefs.HasKey(ConstantClass.Level_Last_Unlock))
        {
            PlayerPrefs.SetInt(ConstantClass.Level_Last_Unlock, UnlockedLevel);
        }

        

  
        currentUnlockLevel = PlayerPrefs.GetInt(ConstantClass.Level_Last_Unlock);


        // With a stored count of 3, children 0–2 lose their first child. Level needs at least that
        // many children, or GetChild throws.
        for (int i = 0; i < currentUnlockLevel; i++)
        {
            Level.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    public void SelectionAd()
    {


        ConsoliAds.Instance.ShowInterstitial(2);
    }


    public void LevelImagsOn(int levelImage)
    {
        for (int i = 0; i < Images.Length; i++)
        {
            if (i == levelImage)
            {
                Images[i].SetActive(true);
            }
            else
            {
                Images[i].SetActive(false);
                Debug.Log("Here");
            }


        }
    }
}
