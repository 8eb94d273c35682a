using UnityEngine;

[System.Serializable]
public class playMediaScript : MonoBehaviour
{
    //Raised when the item is highlighted
    public event System.Action<playMediaScript> m_onSelected;

    public virtual void OnMouseEnter()
    {
        renderer.material.color = Color.green;

        // The event is null until something subscribes, so this check skips raising it with no
        // listeners.
        if (m_onSelected != null)
            m_onSelected(this);
    }

    public virtual void OnMouseExit()
    {
        // Undoes the green highlight.
        renderer.material.color = Color.white;
    }

    public virtual void OnMouseUp()
    {
        // Loads the scene at build index 1 once a click begun on this object is released.
        Application.LoadLevel(1);
    }

}
