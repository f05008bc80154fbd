/*
 * Four scene tests cover the finishing steps: sanding, painting, packing, and the basket that
 * catches tools. Each builds named placeholder objects, moves time on with Host.Play, and sends
 * the messages that pointer input and trigger contacts would send. It then checks the finish and
 * the scene that the next button loads. The painting test expects PlacedObj to outlive the scene
 * change, and the packing test starts from such a kept PlacedObj, made with DontDestroyOnLoad.
 */
using UnityEngine;
using Xunit;

public class FinishingTests : SceneTest
{
    /// <summary>
    /// Makes an inactive Toy0 under a new holder; the tests expect the scene to switch it on.
    /// </summary>
    static GameObject Toy(string holder = "PlacedObj") => Obj("Toy0", Obj(holder), false);

    [Fact]
    public void SandingCountsOnlyWhileThePaperMoves()
    {
        var toy = Toy();
        var paper = Add<SpriteRenderer>("Paper").gameObject;
        paper.AddComponent<SandPaperDrag>();
        var outline = Add<SpriteRenderer>("PPaper");
        // The Holder-tagged collider is the one passed in every trigger message sent to the steel.
        var holder = Add<BoxCollider>("Holder", paper);
        holder.gameObject.tag = "Holder";
        Add<AudioSource>("TouchSound");
        var sound = Add<AudioSource>("SandSound");
        var part = Obj("SteelPart");
        var sparks = Add<ParticleSystem>("Sparks", part);
        var steel = Add<SteelCol>("Steel", part).gameObject;
        var controller = Add<SandPaperObj>("Controller").gameObject;
        Finals();
        Host.Play(0.1f);
        Assert.True(toy.activeSelf);

        Pointer(paper, "OnMouseDown", paper.transform.position);
        Assert.Equal(0.5f, outline.color.a);
        Pointer(paper, "OnMouseDrag", paper.transform.position);
        // 600 frames of 1/60 s make 10 s. For the first 20 frames the pointer stays still while
        // the trigger holds, and no sparks or sound are expected. From i = 20 the pointer x
        // changes every frame: 0.20, 0.21 … 0.99, then back to 0.
        for (int i = 0; i < 600; i++)
        {
            if (i >= 20) Pointer(paper, "OnMouseDrag", new Vector3(i % 100 * 0.01f, 0, 0));
            steel.SendMessage("OnTriggerStay", holder);
            Host.Play(1 / 60f);
            if (i == 19) Assert.False(sparks.isPlaying || sound.isPlaying);
            // After 5 s the sparks and sound are expected to be running. Leaving the trigger is
            // expected to stop the sparks at once, and the next frame's stay message touches
            // again.
            if (i == 299)
            {
                Assert.True(sparks.isPlaying && sound.isPlaying && steel.activeSelf);
                steel.SendMessage("OnTriggerExit", holder);
                Assert.False(sparks.isPlaying);
            }
        }
        // By 10 s of rubbing the steel is expected to be hidden and the scene finished.
        Assert.False(steel.activeSelf || sparks.isPlaying);
        Assert.True(Finished());
        controller.SendMessage("OnNextBtn");
        Assert.Equal("11Painting", Application.loadedLevelName);
    }

    [Fact]
    public void BrushPaintsPartsAndTheToyIsKept()
    {
        var toy = Obj("Toy0", Obj("PlacedObj", Obj("Table")), false);
        var wheel = Add<SpriteRenderer>("Wheel", toy);
        // The only target colour is red. With white as the start, green falling from 1 shows the
        // paint taking hold.
        wheel.gameObject.AddComponent<Coloring>().Colors = new[] { new Color(1, 0, 0, 1) };
        var brush = Add<SpriteRenderer>("Brush").gameObject;
        brush.AddComponent<PaintingDrag>();
        var bristles = Add<SpriteRenderer>("Bristles", brush);
        var tip = Add<SpriteRenderer>("ColBrush", brush);
        tip.gameObject.AddComponent<BoxCollider>();
        Add<AudioSource>("TouchSound");
        var controller = Add<PaintingObj>("Controller").gameObject;
        Host.Play(0.1f);
        Assert.True(toy.activeSelf);

        // While the brush is held, the brush is expected at sorting order 55, the bristles at 56
        // and the tip at 0. After release the bristles drop to 1.
        Pointer(brush, "OnMouseDown", brush.transform.position);
        Assert.Equal(55, brush.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(56, bristles.sortingOrder);
        Assert.Equal(0, tip.sortingOrder);
        Pointer(brush, "OnMouseUp", brush.transform.position);
        Assert.Equal(1, bristles.sortingOrder);

        // For the first 60 frames a new collider named Hand touches the wheel each frame, and the
        // colour is expected to stay unchanged. For the next 120 frames (2 s) the brush tip
        // touches it, and green is expected to fall to 0.2 or less while red stays 1.
        for (int i = 0; i < 180; i++)
        {
            wheel.gameObject.SendMessage("OnTriggerStay", i < 60 ? Add<BoxCollider>("Hand") : tip.GetComponent<BoxCollider>());
            Host.Play(1 / 60f);
            if (i == 59) Assert.Equal(1, wheel.color.g);
        }
        Assert.InRange(wheel.color.g, 0, 0.2f);
        Assert.Equal(1, wheel.color.r);

        controller.SendMessage("OnNextBtn");
        Host.Play(0.1f);
        // Controller is expected to be destroyed on leaving, while PlacedObj survives into
        // 12Packing.
        Assert.Null(GameObject.Find("Controller"));
        Assert.NotNull(GameObject.Find("PlacedObj"));
        Assert.Equal("12Packing", Application.loadedLevelName);
    }

    [Fact]
    public void CartonIsPackedAroundTheKeptToy()
    {
        var placed = Obj("PlacedObj");
        Object.DontDestroyOnLoad(placed);
        var part = Obj("Wheel", Obj("Toy0", placed));
        // The packing scene is expected to strip these three components from the kept toy's part.
        part.AddComponent<BoxCollider>(); part.AddComponent<Rigidbody>(); part.AddComponent<Coloring>();
        var carton = Toy("CartonsObj");
        var outlines = Toy("CartonsPlaced");
        var pieces = new[] { Add<SpriteRenderer>("Lid", carton).gameObject, Add<SpriteRenderer>("Side", carton).gameObject };
        for (int i = 0; i < 2; i++) Add<SpriteRenderer>("P" + pieces[i].name, outlines).transform.position = new Vector3(2 * i - 1, 2, 0);
        Add<AudioSource>("TouchSound");
        var controller = Add<PackingObj>("Controller").gameObject;
        Finals();
        Host.Play(0.1f);
        // The kept toy is expected to be shrunk to 0.75 and moved to (-3.5, -0.78) to sit beside
        // the carton.
        Assert.Equal(new Vector3(0.75f, 0.75f, 0), placed.transform.localScale);
        Assert.Equal(new Vector3(-3.5f, -0.78f, 0), placed.transform.localPosition);
        // The ?? chain is null only when all three components are gone; the cast gives the chain
        // one common type.
        Assert.Null(part.GetComponent<BoxCollider>() ?? part.GetComponent<Rigidbody>() ?? (Component)part.GetComponent<Coloring>());

        foreach (var piece in pieces)
        {
            Host.Play(1.2f);
            var outline = GameObject.Find("P" + piece.name).GetComponent<SpriteRenderer>();
            Drag(piece, outline.transform.position);
            Assert.Equal(1, outline.color.a);
            Assert.False(piece.activeSelf);
        }
        Assert.True(Finished());
        controller.SendMessage("OnNextBtn");
        Host.Play(0.1f);
        // This uses == rather than Assert.Null so that a destroyed object counts as null, as
        // UnityEngine.Object's equality reports it.
        Assert.True(placed == null);
        Assert.Equal("13CatchingTools", Application.loadedLevelName);
    }

    [Fact]
    public void BasketKeepsToolsAndDropsGarbage()
    {
        var basket = Add<CollectionCol>("Basket").gameObject;
        var fill = Add<SpriteRenderer>("Fill");
        Finals();
        // Each item is a tagged 2D collider with a Rigidbody2D, and it enters the basket's trigger
        // straight away.
        Collider2D Item(string tag)
        {
            var item = Add<Collider2D>(tag);
            item.gameObject.tag = tag;
            item.gameObject.AddComponent<Rigidbody2D>();
            basket.SendMessage("OnTriggerEnter2D", item);
            return item;
        }

        // Garbage is expected to vibrate once, leave the fill at 0, and be destroyed within 0.3 s.
        int vibrations = Handheld.vibrations;
        var garbage = Item("Garbage");
        Assert.Equal(vibrations + 1, Handheld.vibrations);
        Assert.Equal(0, fill.size.y);
        Host.Play(0.3f);
        Assert.True(garbage == null);

        // With the fill at 2.2, a tool is expected to raise it by 0.156 to 2.356 and become a
        // child of the basket. Garbage is expected to bring it back to 2.2.
        fill.size = new Vector2(1, 2.2f);
        var tool = Item("Tools");
        Assert.Same(basket.transform, tool.transform.parent);
        Assert.Equal(2.356f, fill.size.y, 3);
        Host.Play(0.6f);
        Assert.False(tool.GetComponent<Rigidbody2D>().simulated);
        Item("Garbage");
        Assert.Equal(2.2f, fill.size.y, 3);
        // This is the second tool and is not enough. The third, next, is expected to destroy
        // Basket and finish the scene.
        Item("Tools");
        Assert.False(Finished());
        Item("Tools");
        Assert.Null(GameObject.Find("Basket"));
        Assert.True(Finished());
    }
}
