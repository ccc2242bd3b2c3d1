using UnityEngine;

/// <summary>
/// A pointer driven by an input module. The module reports to it when the pointer is enabled or
/// disabled, when hover starts, continues and ends, and when the trigger is pressed and released.
/// </summary>
public interface IGvrPointer
{
    /// <summary>
    /// Chooses whether raycasts use the exit radius that GetPointerRadius reports.
    /// </summary>
    bool ShouldUseExitRadiusForRaycast { get; set; }

    // Properly configures the pointer when an input module is initialized.
    void OnInputModuleEnabled();

    // Properly cleans-up the pointer when an input module is disabled.
    void OnInputModuleDisabled();

    // Called when the given target is first hovered.
    void OnPointerEnter(GameObject targetObject, Vector3 intersectionPosition, Ray intersectionRay,
                        bool isInteractive);

    // Called each update cycle that the given target remains in the hovered state.
    void OnPointerHover(GameObject targetObject, Vector3 intersectionPosition, Ray intersectionRay,
                        bool isInteractive);

    // Called when the given target leaves the hovered state.
    void OnPointerExit(GameObject targetObject);

    // Called when the trigger is pulled.
    void OnPointerClickDown();

    // Called when the trigger is released.
    void OnPointerClickUp();

    // Called when a pointer is enabled by an input module.
    // Expects a pointer to have one transform, which is the beginning of the pointer ray.
    // Such a ray is assumed to shoot forward from the given transform and bend down with gravity.
    // A pointer should store this transform, and return it as appropriate.
    Transform GetPointerTransform();

    // Returns the far clip of the current camera.
    float GetMaxPointerDistance();

    // Returns the distance to use to enlarge the raycast sphere, in case a pointer wants one to
    // help it interact with small buttons.
    void GetPointerRadius(out float enterRadius, out float exitRadius);
}
