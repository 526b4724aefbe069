using System.Collections.Generic;
using UnityEngine;

public class HrefManager : MonoBehaviour
{
    /// <summary>
    /// Add your all hyperlink name and related URL details from here.
    /// </summary>
    public List<HyperLinkDetails> hyperLinkDetails = new List<HyperLinkDetails>();

    private void OnEnable()
    {
        // Requires a TextPic component on this same object.
        gameObject.GetComponent<UnityEngine.UI.Extensions.TextPic>().onHrefClick.AddListener(OnHrefClick);
    }

    private void OnDisable()
    {
        gameObject.GetComponent<UnityEngine.UI.Extensions.TextPic>().onHrefClick.RemoveListener(OnHrefClick);
    }

    /// <summary>
    /// Method to execute at given hyperlink name.
    /// </summary>
    /// <param name="hrefName"> Hyperlink name. </param>
    private void OnHrefClick(string hrefName)
    {
        Debug.Log("Click on the " + hrefName);

        // The first entry whose name matches exactly, case-sensitive, is opened. Later duplicates
        // are ignored, and an unknown name does nothing.
        for (int i = 0; i < hyperLinkDetails.Count; i++)
        {
            if (hyperLinkDetails[i].hyperlinkName == hrefName)
            {
                Application.OpenURL(hyperLinkDetails[i].hyperlinkURL);
                break;
            }
        }
    }
}

/// <summary>
/// Custom Class to define Hyper link name and related url details.
/// </summary>
[System.Serializable]
public class HyperLinkDetails
{
    /// <summary>
    /// Must equal the href name used in the TextPic text.
    /// </summary>
    public string hyperlinkName;
    public string hyperlinkURL;
}
