using UnityEngine;
using System;

namespace BrateLor.ParticleTwister
{
    [System.Serializable]
    public class ParticleManager : MonoBehaviour
    {
        public ParticleEffect[] particlePrefabs;
        public int currentParticlePrefab;

        protected void Awake()
        {

        }
        protected void Start()
        {

        }
        protected void Update()
        {

        }

        /// <summary>
        /// Moves to the following effect, from the last back to the first.
        /// </summary>
        public void next()
        {
            currentParticlePrefab = (currentParticlePrefab + 1) % particlePrefabs.Length;
        }

        /// <summary>
        /// Moves to the effect before, from the first round to the last.
        /// </summary>
        public void previous()
        {
            currentParticlePrefab = (currentParticlePrefab + particlePrefabs.Length - 1) % particlePrefabs.Length;
        }

        /// <summary>
        /// Counts the particles of all the effects.
        /// </summary>
        public virtual int getParticleCount()
        {
            int count = 0;
            foreach (ParticleEffect particlePrefab in particlePrefabs)
                count += particlePrefab.getParticleCount();
            return count;
        }
    }
}
