/*
 * Holds one Transform, Target, that other code sets and reads.
 */
using UnityEngine;

public class AnimationSaka : MonoBehaviour
{
    public Transform Target;
}
