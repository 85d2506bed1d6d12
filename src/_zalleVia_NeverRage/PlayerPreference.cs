using UnityEngine;
using UnityEngine.UI;

namespace _zalleVia_NeverRage
{
    // This Script Be Use To Save User Email and UserName

    public class PlayerPreference : MonoBehaviour
    {
        public InputField playerNameInputField;
        public InputField playerEmailInputField;

        /// <summary>
        /// Fields are filled even when nothing was saved; GetString then gives an empty string. The
        /// login fields get the same values.
        /// </summary>
        private void Start()
        {
            // Checks If Player Already Has Acct With The Game If Yes Pre_Load Its UserName And Email upon Launching The Game

            if (PlayerPrefs.HasKey("UserName") && PlayerPrefs.HasKey("Email"))
            {
                // Writes the stored name and email to the log.
                Debug.Log("Player Pref Saved ==> UserName:  [" + PlayerPrefs.GetString("UserName") + "] UserEmail:  [" + PlayerPrefs.GetString("Email") + "] ");
            }

            playerEmailInputField.text = LoginClient._Script.loginUserEmail_InputField.text = PlayerPrefs.GetString("Email");
            playerNameInputField.text = LoginClient._Script.loginUserName_InputField.text = PlayerPrefs.GetString("UserName");
        }

        // Save User Name And User Email To Be Access For Fast Login

        public void SaveUserName_SaveUserEmail(string userName, string userEmail)
        {           
            PlayerPrefs.SetString("UserName", userName);
            PlayerPrefs.SetString("Email", userEmail);
        }
    }

}
