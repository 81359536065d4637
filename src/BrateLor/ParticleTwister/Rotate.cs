/*
 * Spins its GameObject by a fixed Euler-angle step on exactly one of Unity's update loops, chosen
 * by updateCallback. The step is per call, not per second.
 */
using UnityEngine;
using System;

namespace BrateLor.ParticleTwister
{
    [System.Serializable]
    public class Rotate : MonoBehaviour
    {
        public Vector3 rotation;
        public UpdateCallback updateCallback;

        void Awake()
        {

        }
        void Start()
        {

        }

        void update()
        {
            // Uses a fixed angle per call, so frame-rate changes alter speed unless fixedUpdate is
            // chosen.
            transform.Rotate(rotation);
        }

        void Update()
        {
            // Each loop checks the setting, so only one applies.
            if (updateCallback == UpdateCallback.update)
                update();
        }
        void FixedUpdate()
        {
            if (updateCallback == UpdateCallback.fixedUpdate)
                update();
        }
        void LateUpdate()
        {
            if (updateCallback == UpdateCallback.lateUpdate)
                update();
        }
    }
}
