/*
 * PlayFromStart restarts a clip from its beginning, while SetOnStart poses the object at the
 * clip's first frame and leaves it stopped.
 */
using UnityEngine;

public static class AnimationExtensions
{
    //Stop vraca animaciju na pocetak
    public static void PlayFromStart(this Animation animation, string clip)
    {
        animation.Stop();
        animation.Play(clip);
    }

    public static void SetOnStart(this Animation animation, string clip)
    {
        animation.Stop();
        animation.Play(clip);
        animation.Sample();
        animation.Stop();
    }
}
