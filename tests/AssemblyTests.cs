/*
 * Two scene tests drive the assembly steps. One builds the NailedObj scene, drags two parts onto
 * their outlines, glues four points with the gun, and checks the finish and the next-scene button.
 * The other builds the ScrewsFitObj scene and fits a nail or a screw into each of six holes. Both
 * build named placeholder objects with the SceneTest helpers, move time on with Host.Play, and
 * send the messages that a player's taps and drags would send.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AssemblyTests : SceneTest
{
    [Fact]
    public void PartsArePlacedAndGluedThenTheToyIsDone()
    {
        // Two objects are named Toy0: the parts' one under Thinks, and an inactive one under
        // PlacedObj.
        var toy = Obj("Toy0", Obj("Thinks"));
        var parts = new[] { Add<SpriteRenderer>("A", toy).gameObject, Add<SpriteRenderer>("B", toy).gameObject };
        Obj("Toy0", Obj("PlacedObj"), false);
        // Each outline is named P plus its part's name, at (2, 1) and (-2, 1), and index i pairs
        // part i with outline i below.
        var outlines = new[] { Add<SpriteRenderer>("PA"), Add<SpriteRenderer>("PB") };
        outlines[0].transform.position = new Vector3(2, 1, 0);
        outlines[1].transform.position = new Vector3(-2, 1, 0);
        var gun = Add<SpriteRenderer>("Gun").gameObject;
        var glueColl = Obj("GlueColl");
        var glue = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Glue points start inactive, each with an inactive Glue child, at x = i - 1.5 (-1.5,
            // -0.5, 0.5, 1.5) on y = 3.
            glue[i] = Add<SpriteRenderer>("Point", glueColl, false).gameObject;
            glue[i].transform.position = new Vector3(i - 1.5f, 3, 0);
            Obj("Glue", glue[i], false);
        }
        Add<AudioSource>("TouchSound");
        var controller = Add<NailedObj>("Controller").gameObject;
        Finals();

        // After 1.2 s the first part is expected near local (8.5, 0), with a selectEffect and a
        // scale whose x is no longer 1.
        Host.Play(1.2f);
        Near(new Vector3(8.5f, 0, 0), parts[0].transform.localPosition);
        Assert.NotNull(parts[0].GetComponent<selectEffect>());
        Assert.NotEqual(1, parts[0].transform.localScale.x);

        // A drop at (0, -3), far from its outline at (2, 1), is expected to send the part back to
        // (8.5, 0) within 0.6 s and leave the outline transparent.
        Drag(parts[0], new Vector3(0, -3, 0));
        Host.Play(0.6f);
        Near(new Vector3(8.5f, 0, 0), parts[0].transform.localPosition);
        Assert.Equal(0, outlines[0].color.a);

        for (int i = 0; i < 2; i++)
        {
            // A drop on the matching outline is expected to make that outline opaque and hide the
            // part at once; the 1.2 s that follow let the next step start.
            Drag(parts[i], outlines[i].transform.position);
            Assert.Equal(1, outlines[i].color.a);
            Assert.False(parts[i].activeSelf);
            Host.Play(1.2f);
        }
        Near(new Vector3(-2.07f, -3.6f, 0), gun.transform.localPosition);

        // Pressing the gun is expected to show the glue points, and dragging over each point in
        // order is expected to show a point's Glue child.
        Pointer(gun, "OnMouseDown", gun.transform.position);
        Assert.True(glue[3].activeSelf);
        foreach (var point in glue) Pointer(gun, "OnMouseDrag", point.transform.position);
        Assert.True(glue[2].transform.GetChild(0).gameObject.activeSelf);
        Host.Play(0.1f);
        Assert.Null(gun.GetComponent<NailedDrag>());
        Assert.True(Finished());

        // Read before OnNextBtn, so the check counts exactly one Unity Ads show caused by that
        // button.
        int unityAds = Advertisement.showCount;
        controller.SendMessage("OnNextBtn");
        Assert.Equal("9ScrewsFit", Application.loadedLevelName);
        Assert.False(BannerView.visible);
        Assert.Equal(unityAds + 1, Advertisement.showCount);
    }

    [Fact]
    public void SixNailsAndScrewsFitTheHoles()
    {
        // The holder is inactive, so the Nail and Screw prefabs stay out of play; each is tagged
        // with its own name and gets an inactive Head child.
        var prefabs = Obj("Prefabs", active: false);
        Obj("Toy0", Obj("PlacedObj"), false);
        var fit = Add<ScrewsFitObj>("Controller");
        fit.NailPrefab = Add<SpriteRenderer>("Nail", prefabs).gameObject;
        fit.ScrewPrefab = Add<SpriteRenderer>("Screw", prefabs).gameObject;
        foreach (var prefab in new[] { fit.NailPrefab, fit.ScrewPrefab })
        {
            prefab.tag = prefab.name;
            Obj("Head", prefab, false);
        }
        fit.grid1 = Obj("Grid1");
        fit.grid2 = Obj("Grid2");
        Obj("NailLoc").transform.position = new Vector3(-5, -3, 0);
        Obj("ScrewLoc").transform.position = new Vector3(5, -3, 0);
        var pinned = Obj("Pinned");
        // Six holes under Pinned at x = 2i - 5, which is -5, -3, -1, 1, 3, 5, on y = 1.
        for (int i = 0; i < 6; i++) Add<SpriteRenderer>("Hole", pinned).transform.position = new Vector3(2 * i - 5, 1, 0);
        Add<AudioSource>("TouchSound");
        Finals();
        Host.Play(0.1f);

        for (int i = 0; i < 6; i++)
        {
            Assert.True(fit.grid1.activeSelf);
            // Even passes click for a nail and odd passes for a screw, so three of each are
            // fitted.
            string kind = i % 2 == 0 ? "Nail" : "Screw";
            fit.gameObject.SendMessage(kind + "Click");
            Host.Play(0.6f);
            var piece = GameObject.Find(kind);
            Assert.NotNull(piece.GetComponent<ScrewsFitDrag>());
            var hole = pinned.transform.GetChild(0);
            // Dropped 0.3 units right of the hole, the piece is expected to snap exactly onto it,
            // show its Head and lose ScrewsFitDrag.
            Drag(piece, hole.position + new Vector3(0.3f, 0, 0));
            Assert.Equal(hole.position, piece.transform.position);
            Assert.True(piece.transform.GetChild(0).gameObject.activeSelf);
            Assert.Null(piece.GetComponent<ScrewsFitDrag>());
            // Renaming keeps the next GameObject.Find(kind) from returning this fitted piece
            // instead of the newly spawned one.
            piece.name = "Fitted";
        }
        Assert.False(fit.grid1.activeSelf || fit.grid2.activeSelf);
        Assert.True(Finished());

        fit.gameObject.SendMessage("OnNextBtn");
        Assert.Equal("10SandPaper", Application.loadedLevelName);
        Assert.True(BannerView.visible);
    }
}
