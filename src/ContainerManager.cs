/*
 * Switches on every listed component as a Pendulam, so each entry must be one.
 */
using System.Collections.Generic;
using UnityEngine;

public class ContainerManager : MonoBehaviour
{
    public List<Component> components;

    public void StartPendulums()
    {
        foreach(Pendulam component in components)
        {
            component.enabled = true;
        }
    }
}
