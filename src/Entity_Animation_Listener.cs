/*
 * Empty component: Start and Update have no body, so it does nothing.
 */
using UnityEngine;

public class Entity_Animation_Listener : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
