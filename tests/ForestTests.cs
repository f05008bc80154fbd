/*
 * One test drives ForestObj through its whole round: the start button, alternating left and right
 * taps, the pieces knocked off the tree, the fill bar, the finish, the UpC reset, and the replay
 * and next buttons. The controller's fields are wired by hand to placeholder objects, and button
 * presses are direct calls or SendMessage.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ForestTests : SceneTest
{
    [Fact]
    public void TapsChopLogsUntilTheBarIsFull()
    {
        // Both buttons start locked. StartBtnClick is expected to remove StartBtn and unlock the
        // left button.
        var btns = new[] { Add<Button>("Left"), Add<Button>("Right") };
        foreach (var b in btns) b.interactable = false;
        Obj("StartBtn");
        var cutterMan = Add<SpriteRenderer>("CutterMan");
        var animator = cutterMan.gameObject.AddComponent<Animator>();
        Add<AudioSource>("AxeHit");
        var tree = Obj("Tree");
        for (int i = 0; i < 5; i++) Obj("Log" + i, tree);
        Finals();
        var forest = Add<ForestObj>("Controller");
        forest.Btns = btns.Select(b => b.gameObject).ToArray();
        forest.cutt = Obj("Cut");
        forest.particleWood = Add<ParticleSystem>("WoodParticles").gameObject;
        forest.PiecePrefab = Add<Rigidbody2D>("Piece", Obj("Prefabs", active: false)).gameObject;
        forest.Fill = Add<SpriteRenderer>("Fill").gameObject;
        forest.Fill.GetComponent<SpriteRenderer>().size = new Vector2(1, 2);
        forest.canvas = Obj("Canvas");

        Host.Play(0.1f);
        forest.gameObject.SendMessage("StartBtnClick");
        Host.Play(0.1f);
        Assert.Null(GameObject.Find("StartBtn"));
        Assert.True(btns[0].interactable);

        // After a left tap, the right button is expected locked at 0.1 s, the Cut marker at scale
        // 0.8 by 0.4 s, and the right button free by 0.9 s.
        forest.leftBtnC();
        Host.Play(0.1f);
        Assert.False(btns[1].interactable);
        Host.Play(0.3f);
        Assert.Equal(new Vector3(0.8f, 0.8f, 1), forest.cutt.transform.localScale);
        Host.Play(0.5f);
        Assert.True(btns[1].interactable);

        // After the right tap and 1 s, the fill is expected to grow from 2 to 2.2 and a Piece
        // clone to be pushed toward negative x. The tree is expected to drop to y ≈ -1.308 with 4
        // of its 5 logs left, and the marker to shrink to 0.
        forest.RightBtnC();
        Host.Play(1);
        Assert.Equal(2.2f, forest.Fill.GetComponent<SpriteRenderer>().size.y, 3);
        var log = GameObject.Find("Piece(Clone)");
        Assert.True(log.GetComponent<Rigidbody2D>().totalForce.x < 0);
        // Renamed so the later Find("Piece(Clone)") returns the next piece, not this one.
        log.name = "Log";
        Near(new Vector3(0, -1.308f, 0), tree.transform.localPosition);
        Assert.Equal(4, tree.transform.childCount);
        Assert.Equal(new Vector3(0, 0, 0), forest.cutt.transform.localScale);
        Assert.False(Finished());

        // A second right-then-left pair is expected to push its piece toward positive x, hide the
        // canvas and finish.
        forest.RightBtnC();
        Host.Play(1);
        forest.leftBtnC();
        Host.Play(1);
        Assert.True(GameObject.Find("Piece(Clone)").GetComponent<Rigidbody2D>().totalForce.x > 0);
        Assert.False(forest.canvas.activeSelf);
        Assert.True(Finished());

        // UpC is expected to clear the Playing flag within 0.5 s and unlock the left button again.
        animator.SetBool("Playing", true);
        foreach (var b in btns) b.interactable = false;
        forest.UpC();
        Host.Play(0.5f);
        Assert.False(animator.GetBool("Playing"));
        Assert.True(btns[0].interactable);

        forest.gameObject.SendMessage("OnReplayBtn");
        Assert.Equal("3Forest", Application.loadedLevelName);
        forest.gameObject.SendMessage("OnNextBtn");
        Assert.Equal("4Deliver", Application.loadedLevelName);
    }
}
