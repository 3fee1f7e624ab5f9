/*
 * Produces pseudo-random 32-bit values from a 16-word state that every caller shares through
 * static members; the range helpers reduce Next() by modulo.
 */
using System;

namespace GameCommonLib
{
	// https://ko.wikipedia.org/wiki/WELL
	// https://en.wikipedia.org/wiki/Equidistribution
	public class WELLRNG1024a
	{
	    private static uint[] state;
	    private static uint index;
	
	    static WELLRNG1024a()
	    {
	        state = new uint[16];
	        index = 0;
	
	        var seed = new Random((int)DateTime.Now.Ticks);
	        // The state is seeded once from System.Random keyed on the clock ticks.
	        for (var i = 0; i < 16; i++) state[i] = (uint)seed.Next();
	    }
	
	    internal static uint Next(int minValue, int maxValue)
	    {
	        // The upper bound is excluded: Next(3, 7) gives Next() % 4 + 3, which is 3 to 6.
	        return (uint)(Next() % (maxValue - minValue) + minValue);
	    }

	    public static uint Next(uint maxValue)
	    {
            return Next() % maxValue;
	    }
	
	    public static uint Next()
	    {
	        uint a = state[index];
	        uint c = state[(index + 13) & 15];
	        uint b = a ^ c ^ a << 16 ^ c << 15;
	        c = state[(index + 9) & 15];
	        c ^= c >> 11;
	        a = state[index] = b ^ c;
	        uint d = a ^ ((a << 5) & 0xDA442D24U);
	        // Adding 15 modulo 16 steps back one slot, so index 0 wraps to 15.
	        index = (index + 15) & 15;
	        a = state[index];
	        state[index] = a ^ b ^ d ^ a << 2 ^ b << 18 ^ c << 28;
	        return state[index];
	    }
	}
}
