// Stand-in for the ad network's native ad component: a plain marker that the shop cards look for.
using UnityEngine;

public class NativeAdTest : MonoBehaviour
{
}
