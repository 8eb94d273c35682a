using UnityEngine;
using AbstractTwo;

public class Results_Script : MonoBehaviour {

    public GameObject m_variationsText;
    public GameObject m_timeText;

	// Use this for initialization
	private void Start () {
	    
        //Set text mesh if any text is present
        if(m_variationsText != null)
        {
            SetVariationsText();
        }
        
        if(m_timeText != null)
        {
            SetTimeText();
        }
	}

    private void SetVariationsText()
    {
       //Get Text mesh component
       TextMesh textMesh =  m_variationsText.GetComponent <TextMesh> ();

       if(textMesh == null)
           return;

       // Shows the attempt count kept in GameData for the whole run.
       textMesh.text = GameData.m_totalVariations.ToString();
    } //SetVariationsText

    private void SetTimeText()
    {
        //Get Text mesh component
        TextMesh textMesh = m_timeText.GetComponent<TextMesh>();

        if (textMesh == null)
            return;

        // m_totalTime is in seconds; for example 135.7 gives 2 mins and 15 secs, with the fraction
        // dropped.
        int minutes = (int)(GameData.m_totalTime / 60);  
        // Subtracting whole minutes leaves the remaining seconds, truncated to an integer.
        int seconds = (int)(GameData.m_totalTime - (minutes * 60));

        textMesh.text = minutes + " mins " + seconds + " secs";
    } //SetTimeText

} //Results_Script
