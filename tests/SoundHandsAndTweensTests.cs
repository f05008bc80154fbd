/*
 * Tests of the shared helpers: SoundManager's one-shots and loops, the two hint hands that move
 * back and forth, and the iTween samples Basics and Sequences. The samples run on the iTween stub,
 * so the positions checked here come from its Update loop and easing.
 */
using UnityEngine;
using Xunit;

public class SoundHandsAndTweensTests : SceneTest
{
    [Fact]
    public void SoundManagerPlaysOneShotsAndLoops()
    {
        // Adding SoundManager is expected to set the static instance. PlaySound goes through a
        // one-shot, PlayLoop sets and plays the clip, and StopLoop stops and clears it.
        var audio = Add<AudioSource>("Sound");
        var manager = audio.gameObject.AddComponent<SoundManager>();
        manager.ManagerAudio = audio;
        Assert.Same(manager, SoundManager.instance);
        var clip = new AudioClip();
        SoundManager.instance.PlaySound(clip);
        Assert.Same(clip, audio.lastOneShot);
        SoundManager.instance.PlayLoop(clip);
        Assert.True(audio.isPlaying);
        Assert.Same(clip, audio.clip);
        SoundManager.instance.StopLoop(clip);
        Assert.False(audio.isPlaying);
        Assert.Null(audio.clip);
    }

    [Fact]
    public void HintHandsBobAndSwayForEver()
    {
        var bob = Add<HandMove>("HandDown").transform;
        var sway = Add<HandRight>("HandSide").transform;
        bob.localPosition = sway.localPosition = new Vector3(1, 1, 0);
        // Each cycle takes 4/3 s. At its midpoint the down hand is 0.1 lower and the side hand 0.1
        // to the left, and at its end both are back at (1, 1). Three cycles show the motion
        // repeats.
        for (int i = 0; i < 3; i++)
        {
            Host.Play(2 / 3f);
            Near(new Vector3(1, 0.9f, 0), bob.localPosition, 0.01f);
            Near(new Vector3(0.9f, 1, 0), sway.localPosition, 0.01f);
            Host.Play(2 / 3f);
            Near(new Vector3(1, 1, 0), bob.localPosition, 0.01f);
            Near(new Vector3(1, 1, 0), sway.localPosition, 0.01f);
        }
    }

    [Fact]
    public void BasicsCubesYoyoForEver()
    {
        var basics = Add<Basics>("Basics");
        basics.cubeA = Obj("CubeA").transform;
        basics.cubeB = Obj("CubeB").transform;
        basics.cubeA.position = basics.cubeB.position = new Vector3(1, 0, 0);
        // Both cubes are expected to go from (1, 0) to (-1, 2) in 1 s and back in the next, three
        // times over.
        for (int i = 0; i < 3; i++)
        {
            Host.Play(1);
            Near(new Vector3(-1, 2, 0), basics.cubeA.position);
            Near(new Vector3(-1, 2, 0), basics.cubeB.position);
            Host.Play(1);
            Near(new Vector3(1, 0, 0), basics.cubeA.position);
            Near(new Vector3(1, 0, 0), basics.cubeB.position);
        }
    }

    [Fact]
    public void SequenceRisesTurnsShrinksAndEndsWhereItStarted()
    {
        var target = Obj("Target").transform;
        Add<Sequences>("Sequences").target = target;
        // At 1 s the target is expected at (2, 2), turned 135° about y (within 3°). At 2 s it is
        // at (4, 2) with y scale about 0.2, and at 3 s back at (2, 2). By 9 s position, scale and
        // rotation are all expected back at their starting values.
        Host.Play(1);
        Near(new Vector3(2, 2, 0), target.position);
        Near(new Vector3(0, 135, 0), target.eulerAngles, 3);
        Host.Play(1);
        Near(new Vector3(4, 2, 0), target.position);
        Assert.Equal(0.2f, target.localScale.y, 1);
        Host.Play(1);
        Near(new Vector3(2, 2, 0), target.position);
        Host.Play(6);
        Assert.Equal(new Vector3(0, 0, 0), target.position);
        Assert.Equal(new Vector3(1, 1, 1), target.localScale);
        Assert.Equal(new Vector3(0, 0, 0), target.eulerAngles);
    }
}
