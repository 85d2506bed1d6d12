/*
 * Declares an empty component; attaching it to an object does nothing.
 */
using UnityEngine;

public class FullScreenTest : MonoBehaviour
{

}
