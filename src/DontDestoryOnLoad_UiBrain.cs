/*
 * Keeps one instance of this component alive across scene loads: the first one enabled becomes the
 * static DOL, and any later one destroys its own GameObject.
 */
using UnityEngine;
using _zalleVia_NeverRage;

public class DontDestoryOnLoad_UiBrain: MonoBehaviour
{
    public static DontDestoryOnLoad_UiBrain DOL;

    public void OnEnable()
    {

        DontDestoryOnLoad_();
    }

    void DontDestoryOnLoad_()
    {
        
        if (DOL == null)
        {
            DOL = this;
            
        }
        else if (DOL != this)
        {
            Debug.Log("Dont own this PlayFabAuthenticator Script, and is not being destroyed");
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }
}
