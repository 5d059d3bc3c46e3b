/*
 * Serializable two-value enum choosing between increment and decrease.
 */
using UnityEngine;

[System.Serializable]
public enum Mode
{
	increment, decrease
}
