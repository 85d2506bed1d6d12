using UnityEngine;
using UnityEngine.UI;
namespace MelvoLor
{
    /// <summary>
    /// SHows The Status Of The Connection
    /// </summary>
    public class ConnectionStatusColorSignal : MonoBehaviour
    {
        /// <summary>
        /// Runs every physics step. This needs Dratelin_Net_TCP._Script to be set and an Image
        /// component on this object.
        /// </summary>
        void FixedUpdate ()
        {
            if(Dratelin_Net_TCP._Script.connected)
            {
                gameObject.GetComponent<Image>().color = Color.green;
            }
            else
            {
                gameObject.GetComponent<Image>().color = Color.red;
            }
        }

    }
}
