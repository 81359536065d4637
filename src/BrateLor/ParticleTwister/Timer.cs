using UnityEngine;
using System;

namespace BrateLor.ParticleTwister
{
    [System.Serializable]
    public class Timer
    {
        public float target = 1.0f;
        public bool loop = true;

        // Read only managed internally (do not set):
        public float time { get; private set; }
        public bool complete { get; private set; }

        public Timer() { }

        /// <summary>
        /// Clears complete, which restarts a non-looping timer.
        /// </summary>
        public void reset()
        {
            time = 0;
            complete = false;
        }

        /// <summary>
        /// A non-looping timer then stays at target until reset; a looping one clears complete on
        /// its next update.
        /// </summary>
        public void setToComplete()
        {
            time = target;
            complete = true;
        }

        public bool update()
        {
            // A finished non-looping timer is left untouched and returns false.
            if (!complete || loop)
            {
                complete = false;

                time += Time.deltaTime;

                // Overshoot is dropped: with target 1, time 0.98 and deltaTime 0.05, a looping
                // timer restarts at 0, not at 0.03.
                if (time >= target)
                {
                    if (loop)
                        reset(); // Reset time to 0 but roll over cycle and continue. 

                    else
                    {
                        time = target; // Clamp before resetting complete flag. 
                        complete = true;
                    }

                    // Returns true if the timer cycle rolled over and reset on update. Only relevant when loop = true.
                    return true;
                }
            }

            return false;
        }
    }
}
