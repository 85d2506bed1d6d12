using UnityEngine;

namespace EpicToonFX
{
	public class ETFXPitchRandomizer : MonoBehaviour {

		//Set the amount the sound can randomly vary by. In percentage, standard variation is 0.1f.
		public float randomPercent = 10;

		/// <summary>
		/// With randomPercent 10 the pitch is scaled by a factor between 0.9 and 1.1. An
		/// AudioSource must be on this object.
		/// </summary>
		void Start ()
		{
			(transform.GetComponent<AudioSource>()).pitch *= 1+(Random.Range(-randomPercent/100, randomPercent/100));
		}
	}
}
