/*
 * Declares no members, so adding it to an object changes no behaviour.
 */
using UnityEngine;

namespace _zalleVia_NeverRage
{
    public class EntityMesh : MonoBehaviour
    {
 
    }
}
