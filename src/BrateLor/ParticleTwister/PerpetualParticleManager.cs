/*
 * Extends ParticleManager so that, of the particle prefabs it keeps, the one at
 * currentParticlePrefab is kept switched on. Switching works by deactivating the current prefab,
 * letting the base class step the index, then activating whichever prefab the index now names. The
 * particle count reported is that one prefab's count.
 */
using UnityEngine;
using System;

namespace BrateLor.ParticleTwister
{
    [System.Serializable]
    public class PerpetualParticleManager : ParticleManager
    {
        public PerpetualParticleManager() { }
        
        void Awake()
        {
            base.Awake();
            // Runs after base.Awake so the starting index is whatever the base setup left.
            particlePrefabs[currentParticlePrefab].gameObject.SetActive(true);
        }
        void Start()
        {
            base.Start();
        }
        public void next()
        {
            // Deactivating before the base call matters: afterwards currentParticlePrefab may
            // point elsewhere, and the old prefab would stay visible.
            particlePrefabs[currentParticlePrefab].gameObject.SetActive(false);
            base.next();
            particlePrefabs[currentParticlePrefab].gameObject.SetActive(true);
        }
        public void previous()
        {
            particlePrefabs[currentParticlePrefab].gameObject.SetActive(false);
            base.previous();
            particlePrefabs[currentParticlePrefab].gameObject.SetActive(true);
        }
        void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Counts only the selected prefab, not the whole set.
        /// </summary>
        public override int getParticleCount()
        {
            return particlePrefabs[currentParticlePrefab].getParticleCount();
        }
    }
}
