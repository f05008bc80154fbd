/*
 * Two scene tests for the timber stages. The first taps the pencil to check the cut preview, then
 * touches each wood's two passes of masks in turn. After a wood's first pass a mark shows, and
 * after its second the wood hides and the drag is removed; the next wood then appears, and the
 * pencil returns half a second later. The second drags the cutter onto the next saw line six times
 * across three planks. Both end by checking the controller's finished state and the scene loaded
 * by OnNextBtn.
 */
using System;
using UnityEngine;
using Xunit;

public class TimberTests : SceneTest
{
    [Fact]
    public void PencilMarksThreeWoodsOfTwoPasses()
    {
        var pencil = Add<SpriteRenderer>("Pencil").gameObject;
        pencil.AddComponent<TimberMarkDrag>();
        // The tip carries ColPencil and is the object that receives the trigger contacts.
        var tip = Add<ColPencil>("Tip", pencil);
        var showCut = Add<SpriteRenderer>("ShowCut");
        showCut.enabled = false;
        Add<AudioSource>("TouchSound");
        var chalk = Add<AudioSource>("ChalkSound");
        // masks[w, p] is the tagged mask under pass p of wood w.
        var masks = new GameObject[3, 2];
        tip.Woods = new GameObject[3];
        for (int w = 0; w < 3; w++)
        {
            // Only the first wood starts active; the test expects each finished wood to activate
            // the next.
            var wood = tip.Woods[w] = Obj("Wood" + w, active: w == 0);
            Obj("Cut", wood);
            // Cut is child 0 and Marks child 1 of each wood, which the first-pass check reads as
            // GetChild(1).GetChild(0).
            Obj("Mark", Obj("Marks", wood), false);
            for (int p = 0; p < 2; p++)
            {
                var pass = Obj("Pass", wood);
                Obj("Guide", pass);
                masks[w, p] = Obj("Mask", Obj("Masks", pass));
                masks[w, p].tag = "mask";
            }
        }
        // A second tagged mask beside masks[0, 0] under the first pass of wood 0.
        var twin = Obj("Mask", masks[0, 0].transform.parent.gameObject);
        twin.tag = "mask";
        Add<TimberMarkObj>("Controller");
        Finals();
        Host.Play(0.1f);

        Pointer(pencil, "OnMouseDown", pencil.transform.position);
        Assert.True(showCut.enabled);
        Pointer(pencil, "OnMouseUp", pencil.transform.position);
        Assert.False(showCut.enabled);

        for (int w = 0; w < 3; w++)
        {
            tip.gameObject.SendMessage("OnTriggerEnter", masks[w, 0].AddComponent<BoxCollider>());
            // The first pass's last two masks are touched in one frame: one pass is counted.
            if (w == 0) tip.gameObject.SendMessage("OnTriggerEnter", twin.AddComponent<BoxCollider>());
            Host.Play(0.1f);
            Assert.True(chalk.isPlaying);
            Assert.True(tip.Woods[w].transform.GetChild(1).GetChild(0).gameObject.activeSelf);
            Assert.True(tip.Woods[w].activeSelf);
            tip.gameObject.SendMessage("OnTriggerEnter", masks[w, 1].AddComponent<BoxCollider>());
            Host.Play(0.1f);
            Assert.Null(pencil.GetComponent<TimberMarkDrag>());
            Assert.False(tip.Woods[w].activeSelf);
            // The last wood has no successor, so the loop stops before the handover checks.
            if (w == 2) break;
            Assert.True(tip.Woods[w + 1].activeSelf);
            Host.Play(0.5f);
            Assert.NotNull(pencil.GetComponent<TimberMarkDrag>());
            // Half a second after a wood finishes, the drag is back and the pencil sits at
            // (1.95,-3.07,0).
            Near(new Vector3(1.95f, -3.07f, 0), pencil.transform.localPosition);
        }
        Assert.True(Finished());
        Assert.Null(pencil.GetComponent<TimberMarkDrag>());
        // A touch after the last masks are gone finds no "Masks" and changes nothing.
        tip.gameObject.SendMessage("OnTriggerEnter", Obj("Table").AddComponent<BoxCollider>());
        Host.Play(0.1f);
        GameObject.Find("Controller").SendMessage("OnNextBtn");
        Assert.Equal("7TimberCutting", Application.loadedLevelName);
    }

    [Fact]
    public void SawCutsSixLinesOverThreePlanks()
    {
        var cutter = Add<SpriteRenderer>("Cutter").gameObject;
        cutter.transform.localPosition = new Vector3(-0.45f, -3.32f, 0);
        cutter.AddComponent<TimberCuttingDrag>();
        Add<AudioSource>("TouchSound");
        var saw = Add<AudioSource>("SawSound");
        var part = Obj("Dust", active: false);
        var woods = new GameObject[3];
        // Each plank's two lines get their own saw script at index 2*w+p; for example, w=1, p=1
        // gives index 3, SW2P2.
        Func<GameObject, Component>[] scripts = { g => g.AddComponent<SW1P1>(), g => g.AddComponent<SW1P2>(), g => g.AddComponent<SW2P1>(), g => g.AddComponent<SW2P2>(), g => g.AddComponent<SW3P1>(), g => g.AddComponent<SW3P2>() };
        for (int w = 0; w < 3; w++)
        {
            woods[w] = Obj("Wood" + w, active: w == 0);
            var work = Obj("SaawWork", woods[w]);
            for (int p = 0; p < 2; p++)
            {
                Obj($"W{w + 1}P{p + 1}", woods[w]);
                var line = Add<SpriteRenderer>("Line", work);
                // The two lines of a plank sit 3 units apart at y=1 in its work area.
                line.transform.localPosition = new Vector3(3 * p, 1, 0);
                line.gameObject.AddComponent<SawEffect>().enabled = false;
                var script = scripts[2 * w + p](Obj("Saw", line.gameObject, false));
                // The scripts are handled as Component, so woods and part are set by reflection.
                script.GetType().GetField("woods").SetValue(script, woods);
                script.GetType().GetField("part").SetValue(script, part);
            }
        }
        Add<TimberCuttingObj>("Controller");
        Finals();
        Host.Play(0.1f);

        for (int cut = 0; cut < 6; cut++)
        {
            // GameObject.Find returns only an active SaawWork; cut lines are destroyed, so child 0
            // is always the next uncut line.
            var line = GameObject.Find("SaawWork").transform.GetChild(0).gameObject;
            Drag(cutter, line.transform.position);
            Host.Play(0.1f);
            Assert.Null(cutter.GetComponent<TimberCuttingDrag>());
            Assert.True(line.GetComponent<SawEffect>().enabled && saw.isPlaying && part.activeSelf);
            Host.Play(16);
            // Unity's overloaded == reports a destroyed object as null, so this checks that the
            // cut line is gone.
            Assert.True(line == null);
            Assert.False(saw.isPlaying);
            // The cutter regains its drag after every cut but the sixth.
            Assert.Equal(cut < 5, cutter.GetComponent<TimberCuttingDrag>() != null);
            // Expected active plank after each cut: cut 0 leaves wood 0, cuts 1 and 2 wood 1, cuts
            // 3 to 5 wood 2.
            Assert.True(woods[cut < 1 ? 0 : cut < 3 ? 1 : 2].activeSelf);
        }
        Assert.True(Finished());
        GameObject.Find("Controller").SendMessage("OnNextBtn");
        Assert.Equal("8Nailed", Application.loadedLevelName);
    }
}
