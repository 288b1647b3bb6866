/*
 * Declares a string-array callback delegate and a value struct bundling one hit's damage,
 * position, direction, normal, type and knock power.
 */
using UnityEngine;

public delegate void AddDictionary (string[] str );


public struct DamagePackage
{
#pragma warning disable 0649
	public float Damage;
	public Vector3 Position;
	public Vector3 Direction;
	public Vector3 Normal;
	public string type;
	public int KnockPower_dp;
#pragma warning restore 0649
}
