/*
 * Serializable holder of default tuning values for an orbiting camera: distance, orbit and zoom
 * speeds, vertical angle and distance limits, and damping, grouped in the Inspector by Space
 * attributes.
 */
using System;
using UnityEngine;

namespace EVP
{
    [Serializable]
    public class CameraOrbitSettings
    {
        public float distance = 10f;

        [Space(5)]
        public float horizontalSpeed = 5f;
        public float verticalSpeed = 2.5f;
        public float distanceSpeed = 10f;

        /// <summary>
        /// Each default minimum sits below its maximum (-20 below 80, 5 below 50), but nothing here
        /// enforces that order.
        /// </summary>
        [Space(5)]
        public float minVerticalAngle = -20f;
        public float maxVerticalAngle = 80f;
        public float minDistance = 5f;
        public float maxDistance = 50f;

        [Space(5)]
        public float orbitDamping = 4f;
        public float distanceDamping = 4f;
    }
}
