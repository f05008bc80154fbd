/*
 * Drives a StemCollide component through two trigger contacts and checks that only a collider
 * named "Stem" ends the round, playing the death sound, showing the part, hiding the buttons and
 * growing the pop-up.
 */
using UnityEngine;
using Xunit;

public class StemTests : SceneTest
{
    [Fact]
    public void OnlyTheStemEndsTheRound()
    {
        var deadHit = Add<AudioSource>("DeadHit");
        var stem = Add<StemCollide>("Axe");
        stem.btns = new[] { Obj("Left"), Obj("Right") };
        stem.part = Obj("Part", active: false);
        stem.PopUp = Obj("PopUp");
        // The pop-up starts at zero scale so the test can see it grow.
        stem.PopUp.transform.localScale = new Vector3(0, 0, 0);

        stem.gameObject.SendMessage("OnTriggerEnter2D", Add<Collider2D>("Branch"));
        Host.Play(3);
        Assert.False(deadHit.isPlaying);
        Assert.True(stem.btns[0].activeSelf);

        stem.gameObject.SendMessage("OnTriggerEnter2D", Add<Collider2D>("Stem"));
        Host.Play(0.1f);
        Assert.True(deadHit.isPlaying);
        Assert.True(stem.part.activeSelf);
        Assert.False(stem.btns[1].activeSelf);
        Assert.Equal(new Vector3(0, 0, 0), stem.PopUp.transform.localScale);
        // The pop-up is still at zero 0.1 s after the stem hit and reaches (1,1,1) by 2.6 s.
        Host.Play(2.5f);
        Assert.Equal(new Vector3(1, 1, 1), stem.PopUp.transform.localScale);
    }
}
