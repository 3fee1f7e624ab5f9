/*
 * Draws 1000 values from WELLRNG1024a.Next(10) and expects each below 10, at least two distinct
 * values, and DivideByZeroException for a bound of 0.
 */
using System;
using System.Collections.Generic;
using GameCommonLib;
using Xunit;

public class WELLRNG1024aTests
{
	[Fact]
	public void NextStaysBelowMaxAndVaries()
	{
		HashSet<uint> draws = new HashSet<uint>();
		for (int i = 0; i < 1000; i++)
		{
			uint draw = WELLRNG1024a.Next(10u);
			Assert.True(draw < 10u);
			draws.Add(draw);
		}
		Assert.True(draws.Count > 1);
		Assert.Throws<DivideByZeroException>(delegate { WELLRNG1024a.Next(0u); });
	}
}
