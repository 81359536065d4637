/*
 * Lists three choices named after Unity's Update, FixedUpdate and LateUpdate callbacks.
 */
using UnityEngine;

namespace BrateLor.ParticleTwister
{
    public enum UpdateCallback
    {
        update,
        fixedUpdate,
        lateUpdate
    }
}
