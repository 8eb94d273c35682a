using UnityEngine;
using System.Collections.Generic;

/* < summary >
*  Attach to menu selected object to play a random sound
* < / summary >
* < remarks >
*  This script is to be attached to a gameobject to alow random sound to played when the object is highlighted
* < / remarks > */

public class RandomAudio_Script : MonoBehaviour {
    /// <summary>
    /// Only read in Start; the menu script found on this object is the one whose selection event
    /// triggers a sound.
    /// </summary>
    public GameObject          m_menuItem;
    public AudioSource         m_audioSource;
    public List<AudioClip>     m_audioClips = new List<AudioClip>();
    private int                m_index;
    private playMediaScript    m_menuScript;
    
	/// <summary>
	/// Subscribes once and never unsubscribes, so the handler lives as long as the menu script
	/// keeps it.
	/// </summary>
	private void Start () {
        //Add function to to attached script event list
        if(m_menuItem != null)
        {
            m_menuScript = m_menuItem.GetComponent<playMediaScript>();
            if(m_menuScript != null)
            {
                m_menuScript.m_onSelected += PlayNextSound;
            }
        }
	} //Start
    
    /// <summary>
    /// Despite the class comment, clips play in list order and wrap, not at random.
    /// </summary>
    private void PlayNextSound(playMediaScript selectedItem)
    {
        if (m_audioClips.Count == 0 || m_audioSource == null)
            return;

        // Wraps back to the first clip, which also covers the list shrinking below the saved
        // index.
        if (m_index >= m_audioClips.Count)
            m_index = 0;

        AudioClip nextClip = m_audioClips[m_index];
        m_audioSource.PlayOneShot(nextClip);
        m_index++;
    } //PlayNextSound
} //RandomAudio_Script
