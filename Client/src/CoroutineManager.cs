using System.Collections;
using UnityEngine;

/// <summary>
/// Runs a coroutine for code that is not a MonoBehaviour, on an object kept across scenes.
/// </summary>
public static class CoroutineManager
{
    private class Runner : MonoBehaviour
    {
    }

    private static Runner _runner;

    public static Coroutine StartCoroutine(IEnumerator routine)
    {
        if (_runner == null)
        {
            _runner = new GameObject("CoroutineManager").AddComponent<Runner>();
            Object.DontDestroyOnLoad(_runner);
        }

        return _runner.StartCoroutine(routine);
    }
}
