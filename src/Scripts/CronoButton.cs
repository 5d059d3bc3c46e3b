/*
 * Only stores an inspector-set Mode value; Main is empty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CronoButton : MonoBehaviour
{
	public Mode type;
	
    public virtual void Main ()
    {
    }
}
