/*
 * Only holds inspector-set references to trackers, a camera, a light and a button; its methods are
 * empty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ARGameObject : MonoBehaviour
{
	public GameObject[] ARTracker;
	public GameObject ARCamera;
	public GameObject ARLight;
	public GameObject ARButton;
	
    public virtual void Start ()
    {
    }
    public virtual void Update ()
    {
    }
    public virtual void Main ()
    {
    }
}
