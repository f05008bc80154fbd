// The start: the host's part of the first scene, the main menu. It builds the blank placeholder
// objects that mainmenu looks up, plays frames, presses the menu's buttons and prints what the real
// scripts did.
using System;
using UnityEngine;

class Program
{
    static void Main()
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        var bgSound = new GameObject("BgSound").AddComponent<AudioSource>();
        var logo = new GameObject("Logo");
        new GameObject("Play");
        new GameObject("RateUs");
        new GameObject("MoreGame");
        var loading = new GameObject("LoadingScreen");
        loading.SetActive(false);
        var menu = new GameObject("MainMenu").AddComponent<mainmenu>();
        menu.loadingSc = loading;

        Host.Play(4);
        Console.WriteLine("Logo ended at " + logo.transform.localPosition);
        Console.WriteLine("BgSound plays: " + bgSound.isPlaying);

        menu.gameObject.SendMessage("OnPlay");
        Console.WriteLine("Loading screen shows: " + loading.activeSelf);
        menu.gameObject.SendMessage("OnRateUs");
        Console.WriteLine("Rate us opened " + Application.openedURL);
        menu.gameObject.SendMessage("OnMoreGames");
        Console.WriteLine("More games opened " + Application.openedURL);
    }
}
