using UnityEngine;

using BrateLor.ParticleTwister;
