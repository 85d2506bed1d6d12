/*
 * Keeps one health-bar panel and slider for the local player: the first enabled instance registers
 * as _Script and later ones remove themselves. Start fills the slider to 100 and hides the panel,
 * TakeDamage lowers the value, and the two toggle methods show or hide the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace _CalnoNex_NeverRage
{
    public class LocalPlayerHealthCanvas : MonoBehaviour
    {
        public static LocalPlayerHealthCanvas _Script;

        public  GameObject HealthBar_UiPanel;

        public  Slider Health_Slider;

        public  float MaxHealth;

        private void OnEnable()
        {
            if (_Script == null || _Script == this)
            {
                _Script = this;
            }
            else
            {
                Destroy(this);
            }
        }

        // Start is called before the first frame update
        void Start()
        {
            Health_Slider.maxValue = 100;

            Health_Slider.value = 100;
            HideHealthUi();
        }

        public void TakeDamage(float amount)
        {
            // The Slider clamps its value to its range, so damage past zero leaves it at the
            // minimum.
            Health_Slider.value -= amount;

            // At 60 or below the fill turns red and nothing here turns it back; for example, 100
            // minus 45 gives 55, which turns it red.
            if (Health_Slider.value <= 60)
            {
                Health_Slider.fillRect.gameObject.GetComponent<Image>().color = Color.red;
            }
        }

        public void HideHealthUi()
        {
            HealthBar_UiPanel.SetActive(false);
        }

        public void ShowHealthUi()
        {
            HealthBar_UiPanel.SetActive(true);
        }
    }
}
