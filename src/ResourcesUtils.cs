/*
 * Loads a prefab from a Resources path and returns a new instance, cast to GameObject.
 */
using UnityEngine;

public static class ResourcesUtils {

    public static GameObject Instantiate(string resourcePath) {

        return (GameObject)Object.Instantiate(Resources.Load(resourcePath));
    }

}
