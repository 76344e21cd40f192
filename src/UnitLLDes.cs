/*
 * LL entry: a description plus a Level kept as one string.
 */
using System;
using UnityEngine;

[Serializable]
public class UnitLLDes
{
	public string Des;

	public string Level;
}
