/*
 * Each awoken component becomes the static instance, and the last one awoken wins.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T>
{
    public static T instance;

    protected virtual void Awake()
    {
        instance = (T)this;
    }
}
