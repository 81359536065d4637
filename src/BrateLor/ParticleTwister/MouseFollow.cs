/*
 * Moves its GameObject toward the world point under the mouse cursor each frame, closing part of
 * the remaining gap instead of jumping there.
 */
using UnityEngine;
using System;

namespace BrateLor.ParticleTwister
{
    [System.Serializable]
    public class MouseFollow : MonoBehaviour
    {
        public float lerpTime;

        Vector3 position;

        void Awake()
        {

        }
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            Vector3 mousePosition = Input.mousePosition;
            // The depth passed to ScreenToWorldPoint is the camera's distance back along z, so a
            // camera at local z -10 projects the cursor 10 units away.
            mousePosition.z = -Camera.main.transform.localPosition.z;

            // A per-frame blend weight of deltaTime/lerpTime: at 0.016 s and lerpTime 0.1, 16% of
            // the gap closes each frame.
            position = Vector3.Lerp(position,
                Camera.main.ScreenToWorldPoint(mousePosition), Time.deltaTime / lerpTime
            );

            transform.position = position;
        }
    }
}
