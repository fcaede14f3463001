/*
 * Animates a spinner: RingSpinner turns two assigned rings in opposite directions and pulses its
 * own scale each frame, while the other three components are empty.
 */
using UnityEngine;
using UnityEngine.UI;

namespace App.Lobby
{
	internal sealed class SpinnerMarker : MonoBehaviour
	{
	}

	internal sealed class SpinnerAnchor : MonoBehaviour
	{
	}

	internal sealed class RingSpinner : MonoBehaviour
	{
		private Transform innerRing;

		private Transform outerRing;

		/// <summary>
		/// Either ring may be null, and Update then skips it.
		/// </summary>
		public void SetRings(Transform inner, Transform outer)
		{
			innerRing = inner;
			outerRing = outer;
		}

		private void Update()
		{
			// Unscaled time keeps the spinner moving even when Time.timeScale is zero.
			float delta = Time.unscaledDeltaTime;
			if (innerRing != null)
			{
				innerRing.Rotate(0f, 0f, 38f * delta);
			}
			if (outerRing != null)
			{
				outerRing.Rotate(0f, 0f, -57f * delta);
			}
			// Scale swings between 0.955 and 1.045, completing one cycle about every 1.85 seconds.
			float scale = 1f + Mathf.Sin(Time.unscaledTime * 3.4f) * 0.045f;
			base.transform.localScale = new Vector3(scale, scale, 1f);
		}
	}

	internal sealed class SpinnerGroup : MonoBehaviour
	{
	}
}
