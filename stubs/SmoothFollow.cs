// Stand-in for Unity's camera-follow script: the race only turns it on and off.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
}
