using UnityEngine;

/* < summary >
*  Plays the animation of the level 18 mesh at the start of the final scene
* < / summary > */

public class Level_18_Anim_Script : MonoBehaviour {

    public void StartAnimatedState()
    {
        animation.Play();
    } //StartAnimatedState
} //Level_18_Anim_Script
