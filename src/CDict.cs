/*
 * Serializable pair of a GameObject and a percent, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class CDict {

	public GameObject gameObject;
	public float percent;
}
