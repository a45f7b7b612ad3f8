/*
 * Lazily created singleton around one shared System.Random, with helpers for ranges and percent
 * chances.
 */
using System;

//随机数
public class RamdonFactory
{
	private static RamdonFactory s_Instance;
	private Random random = new Random();

	public static RamdonFactory instance()
	{
		if (s_Instance == null)
		{
			s_Instance = new RamdonFactory();
		}
		return s_Instance;
	}

	//[min,max)的整数;max<=min时返回min
	public int getRandom(int min, int max)
	{
		return max <= min ? min : random.Next(min, max);
	}

	//[0,max)的小数
	public float getRandom_f(float max)
	{
		return (float)(random.NextDouble() * max);
	}

	//百分之percent的几率为真
	public bool prob(int percent)
	{
		// prob(30) is true when a roll from 0 to 99 is below 30, which is 30 of the 100 values. A
		// percent of 0 or less is never true, and 100 or more is always true.
		return getRandom(0, 100) < percent;
	}

	//[min,max)的整数,每次用GUID重新取种子
	public int getRandomGUID(int min, int max)
	{
		// Seeds a fresh Random from a new GUID's hash on every call instead of using the shared
		// instance.
		return max <= min ? min : new Random(Guid.NewGuid().GetHashCode()).Next(min, max);
	}
}
