/*
 * Declares a MonoBehaviour whose Awake and AnimIconUpdate methods have empty bodies.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour
{
    void Awake()
    {
    }

    public void AnimIconUpdate()
    {
    }
}
