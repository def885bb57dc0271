using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Base of the scene controllers; when its scene is left it records that scene's name, which the
/// shop's back button returns to.
/// </summary>
public class BaseSceneController : MonoBehaviour {
    protected virtual void Start () {
    }

    protected virtual void Update () {
    }

    protected virtual void OnDestroy () {
        GlobalVariables.PreviousSceneName = SceneManager.GetActiveScene ().name;
    }
}
