/*
 * Sets Application.targetFrameRate once, in Awake, from the inspector value MaxFps.
 */
using UnityEngine;

namespace Common.Utils
{
	public class FPSLimiter : MonoBehaviour 
	{
        public int MaxFps = 50;

        void Awake()
		{
            Application.targetFrameRate = MaxFps;
		}
	}
}
