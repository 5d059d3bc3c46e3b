/*
 * Serializable enum naming three video kinds: intro, win and lose.
 */
using UnityEngine;

[System.Serializable]
public enum VideoType
{
	intro, win, lose, 
}
