/*
 * Walks a card reader through a till scene. The reader is dragged and springs back to its start,
 * and a trigger contact with "ColReader" then pays. After paying, a price is shown, the light is
 * removed, and the reader and cash move to fixed spots. The cash button then answers press and
 * release with scaling.
 */
using UnityEngine;
using Xunit;

public class TillTests : SceneTest
{
    [Fact]
    public void ReaderPaysAndCashPresses()
    {
        // The test sets ThinkNmbr to 1 and later expects child 1 of the price list to be the one
        // shown.
        GameManager.Instance.ThinkNmbr = 1;
        var reader = Add<SpriteRenderer>("Reader").gameObject;
        reader.transform.localPosition = new Vector3(1, 1, 0);
        reader.AddComponent<CashRegisterDrag>();
        reader.AddComponent<ColObjTrig>();
        var touch = Add<AudioSource>("TouchSound");
        var prices = Obj("PriceList");
        // Four hidden price entries under PriceList, so a child index picks one of them.
        for (int i = 0; i < 4; i++) Obj("Price" + i, prices, false);
        Obj("LightR"); Obj("Custs"); Obj("Drawer");
        var drip = Add<AudioSource>("DripSound");
        var cash = Obj("Cash");
        cash.AddComponent<BoxCollider>().enabled = false;
        cash.AddComponent<tk2dButton>().enabled = false;
        cash.AddComponent<ScaleBtnEffect>().enabled = false;
        Host.Play(0.1f);

        Pointer(reader, "OnMouseDown", reader.transform.position);
        Pointer(reader, "OnMouseDrag", new Vector3(3, -1, 0));
        // While dragged, the reader sorts at 55 and follows the pointer.
        Assert.Equal(55, reader.GetComponent<SpriteRenderer>().sortingOrder);
        Near(new Vector3(3, -1, 0), reader.transform.position);
        Assert.True(touch.isPlaying);
        Pointer(reader, "OnMouseUp", new Vector3(3, -1, 0));
        // After release, 0.6 s is enough for the reader to return to its start local position
        // (1,1,0).
        Host.Play(0.6f);
        Near(new Vector3(1, 1, 0), reader.transform.localPosition);

        reader.SendMessage("OnTriggerEnter2D", Add<Collider2D>("ColReader"));
        Host.Play(0.1f);
        // Paying strips the drag and the collider from the reader within 0.1 s, so it can no
        // longer be dragged.
        Assert.Null(reader.GetComponent<CashRegisterDrag>());
        Assert.Null(reader.GetComponent<BoxCollider>());
        Host.Play(1);
        Assert.True(prices.transform.GetChild(1).gameObject.activeSelf);
        // GameObject.Find returns null here because LightR has been destroyed.
        Assert.Null(GameObject.Find("LightR"));
        Assert.True(drip.isPlaying);
        Host.Play(2);
        Near(new Vector3(2.16f, -2.42f, 0), reader.transform.localPosition);
        Near(new Vector3(0.59f, -3.34f, 0), cash.transform.localPosition);
        // Cash starts with its collider, button and scale effect disabled, and all three are on
        // 3.1 s after paying (0.1 + 1 + 2).
        Assert.True(cash.GetComponent<BoxCollider>().enabled && cash.GetComponent<tk2dButton>().enabled && cash.GetComponent<ScaleBtnEffect>().enabled);

        cash.SendMessage("OnMouseDown");
        // Pressing scales cash to 0.9 of its resting (1.5,1.5,1), so 1.5 × 0.9 = 1.35 and 1 × 0.9
        // = 0.9, and releasing restores it.
        Near(new Vector3(1.35f, 1.35f, 0.9f), cash.transform.localScale);
        cash.SendMessage("OnMouseUp");
        Near(new Vector3(1.5f, 1.5f, 1), cash.transform.localScale);
    }
}
