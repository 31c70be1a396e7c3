/*
 * Declares the skip options and loading options a scene loader chooses between; holds no behavior.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Belranix.SceneLoader
{
    public enum SceneSkipType
    {
        None,
        Button,
        Instant,
        InstantComplete,
        AnyKey
    }

    public enum LoadingType
    {
        Async,
        Fake
    }
}
