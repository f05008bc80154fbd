/*
 * Two tests cover the customer scene. One plays the door, the customer walking in, the thought
 * bubble for the chosen toy and the finish. The other checks that each new scene picks a toy index
 * other than the last one. Scene builds the two inactive customers and the SelectionObj controller
 * that both tests use. The second test relies on GameManager.Instance keeping ThinkNmbr across
 * NewScene.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class SelectionTests : SceneTest
{
    static SelectionObj Scene()
    {
        var custs = Obj("Custs");
        Obj("Cust0", custs, false); Obj("Cust1", custs, false);
        return Add<SelectionObj>("Controller");
    }

    [Fact]
    public void CustomerWalksInAndThinksOfTheToy()
    {
        var door = Add<SpriteRenderer>("Door");
        door.gameObject.AddComponent<tk2dButton>();
        door.gameObject.AddComponent<BoxCollider>();
        Add<AudioSource>("DoorSound");
        Add<AudioSource>("PlaySound");
        var thinks = Obj("Thinks");
        for (int i = 0; i < 4; i++) Obj("Think" + i, thinks, false).transform.localScale = new Vector3(0, 0, 0);
        Finals();
        var selection = Scene();
        selection.DoorClose = new Sprite();
        // Read before the first frame, so the check counts the single interstitial shown when the
        // scene starts.
        int shown = InterstitialAd.showCount;

        Host.Play(0.1f);
        var toy = GameManager.Instance.ThinkNmbr;
        Assert.True(GameObject.Find("Custs").transform.GetChild(GameManager.Instance.ChrctrNmbr).gameObject.activeSelf);
        Assert.Equal(shown + 1, InterstitialAd.showCount);

        // DoorWork is expected to switch off the door's button and collider within 0.1 s, so it
        // cannot be pressed twice.
        selection.gameObject.SendMessage("DoorWork");
        Host.Play(0.1f);
        Assert.False(door.GetComponent<tk2dButton>().enabled);
        Assert.False(door.GetComponent<BoxCollider>().enabled);
        // After 7 s, the door is expected to show its closed sprite and the customers to be near x
        // = -0.42. The chosen toy's thought, which started at scale 0, is expected to be active at
        // (1, 1, 0).
        Host.Play(7);
        Assert.Same(selection.DoorClose, door.sprite);
        Near(new Vector3(-0.42f, 0, 0), GameObject.Find("Custs").transform.localPosition);
        Assert.Equal(new Vector3(1, 1, 0), thinks.transform.GetChild(toy).localScale);
        Assert.True(thinks.transform.GetChild(toy).gameObject.activeSelf);
        Assert.True(Finished());

        selection.gameObject.SendMessage("OnNextBtn");
        Assert.Equal("3Forest", Application.loadedLevelName);
    }

    [Fact]
    public void ToyNeverRepeatsTheLastOne()
    {
        // The previous toy cycles through 0 to 3, so each starting value is tried ten times. Each
        // new pick is expected to differ from it and stay in 0 to 3.
        for (int i = 0; i < 40; i++)
        {
            NewScene();
            GameManager.Instance.ThinkNmbr = i % 4;
            Scene();
            Host.Play(1 / 60f);
            Assert.NotEqual(i % 4, GameManager.Instance.ThinkNmbr);
            Assert.InRange(GameManager.Instance.ThinkNmbr, 0, 3);
        }
    }
}
