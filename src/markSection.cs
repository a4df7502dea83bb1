/*
 * Serializable data holder: position, normal, tangent, side points, intensity and an index.
 */
using System;
using UnityEngine;

[System.Serializable]
public class markSection {
	
	public Vector3 pos ;

	public Vector3 normal ;

	public Vector4 tangent ;

	public Vector3 posl ;

	public Vector3 posr ;

	public float intensity ;
	
	public int lastIndex ;
}
