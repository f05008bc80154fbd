/*
 * One test checks the main menu: after 3.1 s the logo has slid to (-3.08, 0.99) and the music
 * plays; OnPlay then shows the loading screen, and the rate and more-games buttons open store
 * pages built from the app's identifier and company name.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
    [Fact]
    public void MenuSlidesInAndButtonsOpenTheirPages()
    {
        var bgSound = Add<AudioSource>("BgSound");
        var logo = Obj("Logo");
        Obj("Play"); Obj("RateUs"); Obj("MoreGame");
        var loading = Obj("Loading", active: false);
        var menu = Add<mainmenu>("Menu");
        menu.loadingSc = loading;

        Host.Play(3.1f);
        Assert.Equal(new Vector3(-3.08f, 0.99f, 0), logo.transform.localPosition);
        Assert.True(bgSound.isPlaying);

        menu.gameObject.SendMessage("OnPlay");
        Assert.True(loading.activeSelf);
        menu.OnRateUs();
        Assert.Equal("market://details?id=" + Application.identifier, Application.openedURL);
        menu.OnMoreGames();
        Assert.Contains(Application.companyName, Application.openedURL);
    }
}
