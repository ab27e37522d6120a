/*
 * Starts this Animator at a random normalized time so copies play out of step.
 */
using UnityEngine;

public class RandomAnimStart : MonoBehaviour {

    private Animator animator;

    void Start()
    {
        animator = this.gameObject.GetComponent<Animator>();
        animator.Play(0, -1, Random.value);
    }

}
