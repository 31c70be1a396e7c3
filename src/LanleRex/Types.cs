/*
 * Declares a two-member enum, Coin and Else, with no other logic.
 */
using UnityEngine;

namespace LanleRex
{
	public enum Types
	{
		Coin,
		Else
	}
}
