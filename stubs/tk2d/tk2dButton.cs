// Stand-in for 2D Toolkit's button (not its code): the scripts only switch it on and off, and the host
// sends the button's message itself.
using UnityEngine;

public class tk2dButton : MonoBehaviour { }
