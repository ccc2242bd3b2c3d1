/*
 * Contract for a mode that can be entered, exited, and queried.
 */
using UnityEngine;

public interface ICubeMode
{
    void Enter();

    void Exit();

    bool IsActive();
}
