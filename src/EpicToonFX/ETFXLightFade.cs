using UnityEngine;

namespace EpicToonFX
{
	public class ETFXLightFade : MonoBehaviour
	{
		//Lower values increase the dimming speed.
		// Set this to the exact amount of time your particle effect lasts.
		[Header ("Seconds to dim the light")]
		public float life = 0.2f;

		public bool killAfterLife = true;

		Light li;

		float initIntensity;

		private void Start ()
		{

			if (gameObject.GetComponent<Light>()) {
				li = gameObject.GetComponent<Light> ();
				initIntensity = li.intensity;
			} else {
				print ("No light object found on "+gameObject.name);
			}
		}
	
		private void Update ()
		{
			if (gameObject.GetComponent<Light>()) {
				// Linear fade: intensity falls by initIntensity every `life` seconds. With life
				// 0.2 and intensity 2, it reaches 0 after 0.2 s.
				li.intensity -= initIntensity * (Time.deltaTime / life);

				if (killAfterLife && li.intensity <= 0) {
					// Only the Light component is destroyed; the GameObject stays.
					Destroy(gameObject.GetComponent<Light>());
				}
			}
		}
	}
}
