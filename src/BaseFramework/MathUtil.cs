/*
 * Number helpers for the menus: big amounts read with a unit (1500 -> "1.5K"), smaller ones keep
 * their fraction (0.5 -> "0.5"), and the signed angle in degrees, in (-180, 180], that turns one
 * direction into another about the z axis.
 */
using System;
using UnityEngine;

namespace BaseFramework
{
	public static class MathUtil
	{
		private static readonly string[] units = { "", "K", "M", "B", "T" };

		public static string ReadLongNumber(float number)
		{
			double value = Math.Abs(number) < 1000 ? number : Math.Round(number);
			int unit = 0;
			while (Math.Abs(Math.Round(value, 2)) >= 1000 && unit < units.Length - 1)
			{
				value /= 1000;
				unit++;
			}
			return value.ToString("0.##") + units[unit];
		}

		public static float CalculateAngleBetweenTwoVectors(Vector3 from, Vector3 to)
		{
			float angle = (float)(Math.Atan2(from.x * to.y - from.y * to.x, from.x * to.x + from.y * to.y) * 180 / Math.PI);
			return angle <= -180 ? 180 : angle;
		}
	}
}
