using System;
using System.Collections;
using UnityEngine;

public static class Timer {
    /// <summary>
    /// Runs the action once after the delay, on the owner's coroutine.
    /// </summary>
    public static void Schedule (float delay, Action action, MonoBehaviour owner) {
        owner.StartCoroutine (Run (delay, action));
    }

    private static IEnumerator Run (float delay, Action action) {
        yield return new WaitForSeconds (delay);
        action ();
    }
}
