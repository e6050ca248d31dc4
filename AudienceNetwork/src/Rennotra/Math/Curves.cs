/*
 * Factories for two-key AnimationCurves over time 0 to 1: a constant 1, a straight ramp, and an
 * ease-in/ease-out ramp.
 */
using UnityEngine;

namespace Rennotra.Math
{
    public static class Curves
    {
        public static AnimationCurve CreateStraightCurve()
        {
            var curve = new AnimationCurve();
            curve.AddKey(new Keyframe(0, 1));
            curve.AddKey(new Keyframe(1, 1));
            return curve;
        }

        public static AnimationCurve CreateLinearCurve()
        {
            // tan(π/4) is 1, the slope of the line from (0,0) to (1,1), so the curve stays
            // straight.
            var angle45 = Mathf.Tan(Mathf.PI / 4);
            var curve = new AnimationCurve();
            curve.AddKey(new Keyframe(0, 0, angle45, angle45));
            curve.AddKey(new Keyframe(1, 1, angle45, angle45));
            return curve;
        }

        public static AnimationCurve CreateSmoothCurve()
        {
            var curve = new AnimationCurve();
            // Zero tangents at both ends flatten the start and the finish.
            curve.AddKey(new Keyframe(0, 0, 0, 0));
            curve.AddKey(new Keyframe(1, 1, 0, 0));
            return curve;
        }
    }
}
