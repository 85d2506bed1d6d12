/*
 * Locks and hides the cursor at start when a login client exists, and lets Escape toggle between
 * locked-and-hidden and free-and-visible.
 */
namespace _zalleVia_NeverRage
{
    using UnityEngine;

    public class MouseCursor : MonoBehaviour
    {
        bool lockMouseCursor;

        void OnEnable()
        {
            // Re-enabling resets the flag to locked, so the next Escape press unlocks the cursor.
            lockMouseCursor = true;
        }

        void Start()
        {
            // Without a login client the cursor is left free at start, although Escape still
            // toggles the lock in Update.
            if (LoginClient._Script == null)
            {
                print("GameMenu : OFFLINE");
                return;
            }

            if (lockMouseCursor)
            {
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
        }

        /*Allows User To Locked In Cursor For Playing Game*/
        void Update()
        {
            // Each Escape press flips the state: locked becomes free and visible, and free becomes
            // locked and hidden.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (lockMouseCursor)
                {
                    lockMouseCursor = false;
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = true;
                }
                else
                {
                    LockCursor();
                }
            }
        }

        void LockCursor()
        {
            lockMouseCursor = true;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }
}
