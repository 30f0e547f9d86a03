using UnityEngine;

namespace Common.Utils
{
	/// <summary>
	/// While enabled, pulses its object's scale around the scale it had.
	/// </summary>
	public class ButtonPulse : MonoBehaviour
	{
		public float Amplitude = 0.1f;
		public float Speed = 6f;

		private Vector3 baseScale;

		void Awake()
		{
			baseScale = transform.localScale;
		}

		void Update()
		{
			transform.localScale = baseScale * (1 + Amplitude * Mathf.Sin(Time.timeSinceLevelLoad * Speed));
		}
	}
}
