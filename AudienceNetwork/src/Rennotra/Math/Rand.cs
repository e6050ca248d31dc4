/*
 * Random helpers built on UnityEngine.Random, plus a seeded System.Random pick of distinct
 * integers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Rennotra.Math
{
    public class Rand
    {
        public static bool Bool(float trueChance = 0.5f)
        {
            // With trueChance 0 the result is always false.
            return UnityEngine.Random.value < trueChance;
        }

        public static Vector3 RandomInsideTransform(Transform trans)
        {
            // Samples a unit box in local space, so the point lies inside the cube that the
            // transform's position, rotation and scale describe.
            return trans.TransformPoint(RandomInsideBox(Vector3.one));
        }

        public static Vector3 RandomInsideBox(Vector3 size)
        {
            // Each axis is drawn in [-size, size] and halved, so size (2,4,2) gives x and z in
            // [-1,1] and y in [-2,2].
            return
                (
                    new Vector3(UnityEngine.Random.Range(-size.x, size.x),
                        UnityEngine.Random.Range(-size.y, size.y),
                        UnityEngine.Random.Range(-size.z, size.z)
                    )
                )
                * .5f;
        }

        public static Vector3 RandomInsideBox(Vector3 size, Quaternion rot)
        {
            return rot * RandomInsideBox(size);
        }

        public static List<int> GetRandomIndexes(int count, int max, int min = 0, int seed = 0)
        {

            // The default seed 0 gives the same sequence on every call.
            System.Random random = new System.Random(seed);

            // The values run from min to max-1, so that range must hold count distinct values or
            // the result is null.
            if (count > System.Math.Abs(max - min))
            {
                return null;
            }

            List<int> result = new List<int>();
            for (int i = 0; i < count; i++)
            {
                // Redraws until an unused value appears, so the number of draws grows as count
                // nears the range size.
                while (true)
                {
                    int value = random.Next(min, max);
                    if (!result.Contains(value))
                    {
                        result.Add(value);
                        break;
                    }
                }
            }

            return result;
        }

        public static int MinusOrPlusOne()
        {
            if (UnityEngine.Random.value > 0.5f)
                return -1;

            return 1;
        }
    }
}
