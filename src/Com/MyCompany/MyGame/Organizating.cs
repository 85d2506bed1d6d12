/*
 * Declares a Unity component whose constructor does nothing.
 */
using UnityEngine;
namespace Com.MyCompany.MyGame
{
    public class Organizating : MonoBehaviour
{
        public Organizating()
        {

        }
}


}
