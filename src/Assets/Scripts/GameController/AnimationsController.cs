/*
 * Plays the pet's after-level-up trigger on its Animator.
 */
using UnityEngine;

public class AnimationsController : MonoBehaviour
{
    public Animator     petAnimator;

    public void AfterLevelUp()
    {
        petAnimator.SetTrigger("afterLevelUp");
    }
}
