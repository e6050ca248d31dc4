/*
 * Clones any Unity object so that the copy's Awake runs only after a caller callback has
 * configured it, by deactivating the source while the copy is made.
 */
using System;
using UnityEngine;

namespace Rennotra.Misc
{
    public static class GO
    {
        /// <summary>
        /// Spawns the prefab deactivated (including Awake).
        /// </summary>
        /// <param name="beforeAwake">Set parameters here. Spawned GameObject is still deactivated here!</param>
        public static T Instantiate<T>(T unityObject, Action<T> beforeAwake = null)
            where T : UnityEngine.Object
        {
            GameObject gameObject = unityObject as GameObject;
            Component component = unityObject as Component;
            // Components are resolved to their GameObject so the same path handles both kinds.
            if (gameObject == null && component != null)
            {
                gameObject = component.gameObject;
            }
            bool isActive = false;
            if (gameObject != null)
            {
                isActive = gameObject.activeSelf;
                // Instantiating an inactive source yields an inactive copy, so its Awake and
                // OnEnable wait.
                gameObject.SetActive(false);
            }
            T spawnedObject = UnityEngine.Object.Instantiate<T>(unityObject);
            if (spawnedObject == null)
            {
                throw new Exception("Failed to instantiate Object " + unityObject);
            }
            if (beforeAwake != null)
            {
                beforeAwake(spawnedObject);
            }
            if (gameObject != null)
            {
                // The source is restored before the copy is activated.
                gameObject.SetActive(isActive);
            }
            gameObject = spawnedObject as GameObject;
            component = spawnedObject as Component;
            if (gameObject == null && component != null)
            {
                gameObject = component.gameObject;
            }
            if (gameObject != null)
            {
                // The copy takes the source's original active state; an inactive source gives an
                // inactive copy whose Awake still waits.
                gameObject.SetActive(isActive);
            }
            return spawnedObject;
        }
    }
}
