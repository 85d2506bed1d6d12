using UnityEngine;
using UnityEngine.UI;

namespace _zalleVia_NeverRage
{
    // Script Be Use To Revel Player Login Pass Word

    public class ShowPasswordInputFieldContent : MonoBehaviour
    {
        public InputField passwordInputField;

        /// <summary>
        /// Switches the field to plain text; nothing here switches it back.
        /// </summary>
        public void OnClick_showPassword()
        {
            passwordInputField.contentType = InputField.ContentType.Standard;
        }
    }


}
