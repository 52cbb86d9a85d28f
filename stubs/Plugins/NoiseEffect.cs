// Stand-in for the noise image effect plug-in: a camera effect that can be switched on and off; it
// draws nothing.
using UnityEngine;

public class NoiseEffect : MonoBehaviour
{
}
