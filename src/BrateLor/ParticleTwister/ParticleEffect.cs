using UnityEngine;
using System;

namespace BrateLor.ParticleTwister
{
    /// <summary>
    /// One effect of a ParticleManager: the particle systems of this object and its children.
    /// </summary>
    [System.Serializable]
    public class ParticleEffect : MonoBehaviour
    {
        public int getParticleCount()
        {
            int count = 0;
            foreach (ParticleSystem particleSystem in GetComponentsInChildren<ParticleSystem>(true))
                count += particleSystem.particleCount;
            return count;
        }
    }
}
