using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour
{

    public Transform target;

    void Start()
    {
        Sequence mySequence = DOTween.Sequence(); // Here we start on creating the Sequence
        mySequence.Append(target.DOMoveY(2, 1)); // Append inserts the target's DOMoveY on the first position
        mySequence.Join(target.DORotate(new Vector3(0, 135, 0), 1)); // Join adds the DORotate to the first item of the Sequence (aka - performs both animations at the same time) 
        mySequence.Append(target.DOScaleY(0.2f, 1)); // This animation is added after both the DOMoveY and DORotate are complete
        // Duration() is read after both appends, so it is 2 seconds and the X move spans the whole
        // sequence.
        mySequence.Insert(0, target.DOMoveX(4, mySequence.Duration()).SetRelative()); // Insert will add a tween to the sequence at the exact timeframe specified
        // Four yoyo loops run forward, back, forward, back, ending where it started.
        mySequence.SetLoops(4, LoopType.Yoyo); // We can set all this as a loop too
    }

}
