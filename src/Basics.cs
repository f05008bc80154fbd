using DG.Tweening;
using UnityEngine;

/// <summary>
/// Basic examples:
/// 1) tweening a Transform with its DOMove shortcut
/// 2) tweening a Transform's position with the generic DOTween.To
/// </summary>
public class Basics : MonoBehaviour
{
    public Transform cubeA; // Cube to tween with it's DoMove shortcut
    public Transform cubeB; // Cube to tween using DOTween.To

    /// <summary>
    /// With SetRelative the target is an offset: a cube starting at (1,0,0) moves to (-1,2,0) and
    /// back each second. Init disables recycling, enables safe mode and logs only errors.
    /// </summary>
    void Start()
    {
        // Init
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        // Move cubeA to -2,2,0 from its current position,
        // infinitely (-1) looping it with a Yoyo loop style
        cubeA.DOMove(new Vector3(-2, 2, 0), 1)
            .SetRelative() // Optional - Each time you call the tween, it will base its values on the position the object had the last time it was played
            .SetLoops(-1, LoopType.Yoyo);
        // Move cubeB to -2,2,0 from its current position,
        // infinitely (-1) looping it with a Yoyo loop style
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1)
            .SetRelative() // Optional - Each time you call the tween, it will base its values on the position the object had the last time it was played
            .SetLoops(-1, LoopType.Yoyo);
    }
}
