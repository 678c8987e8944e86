// Stand-in for the EZCameraShake package's CameraShaker, which no registry serves: a small working
// replacement written from its one caller (healthScrypt), not from the package. It sits on the
// main camera and shakes it by an offset on the local position that it adds and takes back each
// frame, so the camera's other scripts go on moving it meanwhile.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        readonly List<float[]> shakes = new List<float[]>();
        Vector3 offset;

        void Awake()
        {
            Instance = this;
        }

        // Strength rises over fadeInTime and falls to nothing over fadeOutTime, scaled by
        // magnitude; roughness sets how fast the offset changes. Overlapping shakes add up.
        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            shakes.Add(new[] { magnitude, roughness, fadeInTime, fadeOutTime, 0, UnityEngine.Random.Range(0f, 100f) });
        }

        void Update()
        {
            Vector3 next = Vector3.zero;
            for (int i = shakes.Count - 1; i >= 0; i--)
            {
                float[] s = shakes[i];
                s[4] += Time.deltaTime;
                float age = s[4], fadeIn = s[2], fadeOut = s[3];
                if (age >= fadeIn + fadeOut)
                {
                    shakes.RemoveAt(i);
                    continue;
                }
                float strength = age < fadeIn ? age / fadeIn : 1 - (age - fadeIn) / fadeOut;
                float phase = s[5] + age * s[1];
                next += new Vector3((float)Math.Sin(phase * 7.1), (float)Math.Sin(phase * 5.3 + 1), (float)Math.Sin(phase * 6.7 + 2)) * (s[0] * strength * 0.1f);
            }
            transform.localPosition += next - offset;
            offset = next;
        }
    }
}
