using UnityEngine;

/// <summary>
/// Implemented by objects that react when gaze enters, leaves or triggers them.
/// </summary>
public interface IGvrGazeResponder
{
    // Stats gvr event handling
    void OnGazeEnter();

    // Stops gvr event handling
    void OnGazeExit();

    // To be called when the underlying gaze behavior should occur
    void OnGazeTrigger();
}
