/*
 * A condition that stays false until an interval read on entry has elapsed, then passes each check
 * with the chance out of 100 that percentage gives.
 */
using System;
using UnityEngine;
using AISystem;

namespace AISystem
{
    [Serializable]
    [Category ("Misc")]
    public class Percentage : BaseCondition
    {
        public FloatParameter interval;
        public FloatParameter percentage;
        float time;
        float perc;
        public Percentage ()
        {
        }

        public override void OnEnter ()
        {
            time = Time.time + owner.GetValue (interval);
            perc = owner.GetValue (percentage);
        }

        public override bool Validate ()
        {
            // Integer Random.Range excludes 100, so it rolls 0 to 99 and each call rolls again; a
            // perc of 30 passes on rolls 0 to 29, which is 30 of 100.
            return Time.time > time && perc > UnityEngine.Random.Range (0, 100);
        }
    }
}
