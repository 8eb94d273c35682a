using UnityEngine;

/* < summary >
* To be used with a trigger. Animates a mesh object when the player ship 
* activates the trigger.
* < / summary > */

public class Trigger_Anim_Script : MonoBehaviour {
    public GameObject MeshObject;
    public string AnimationName;

    void OnTriggerEnter(Collider other)
    {
        // The sound is optional and plays even if the animation settings are invalid.
        if (audio != null) {
            audio.Play();
        }

        if (MeshObject == null)
        {
            print("Trigger_Anim_Scrip ERROR: Failed to find Mesh Object");
        }
        else if (string.IsNullOrEmpty(AnimationName))
        {
            print("Trigger_Anim_Scrip ERROR: Invalid animation name");
        }
        else
        {
            MeshObject.animation.CrossFade(AnimationName);
        }

        //Move this trigger a bit further up the z axis, this code presumes the object is on its side
        this.transform.Translate(new Vector3(0.0f, 0.0f, 50.0f));
    }

}
