/*
 * Passes pool restart and shutdown on to every IRecycle component on this GameObject, switching
 * the object on or off around the calls.
 */
using UnityEngine;
using System.Collections.Generic;
public class recicleGameobjects : MonoBehaviour
{
    private List<IRecycle> _recycleComponents;

    private void Awake()
    {
        // Built once, so IRecycle components added later are never called.
        MonoBehaviour[] components = GetComponents<MonoBehaviour>();

        _recycleComponents = new List<IRecycle>();
        foreach (MonoBehaviour component in components)
        {
            if (component is IRecycle)
            {
                _recycleComponents.Add(component as IRecycle);
            }
        }
    }
    public void Restart()
    {
        // Activated before the Restart calls run; ShutDown deactivates before its calls.
        gameObject.SetActive(true);
        foreach (IRecycle recyclable in _recycleComponents)
        {
            recyclable.Restart();
        }
    }
    public void ShutDown()
    {
        gameObject.SetActive(false);
        foreach (IRecycle recyclable in _recycleComponents)
        {
            recyclable.ShutDown();
        }
    }
}
