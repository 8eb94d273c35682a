using UnityEngine;

/* < summary >
*  Plays the animation of its object when the ship enters the level
* < / summary > */

public class Animation_Script : MonoBehaviour {

    public void StartLevelAnim()
    {
        animation.Play();
    } //StartLevelAnim
} //Animation_Script
