/*
 * State numbers three slots from 0 to 2; Cho, Jung and Jong use None = -1, with Cho and Jung
 * starting at 0 and Jong at 1.
 */
namespace GameCommonLib
{
	public enum State { Cho = 0, Jung = 1, Jong = 2 };

	public enum Cho
	{
		None = -1, r = 0, R, s, e, E, f, a, q, Q, t, T, d, w, W, c, z, x, v, g
	};

	public enum Jung
	{
		None = -1, k = 0, o, i, O, j, p, u, P, h, hk, ho, hl, y, n, nj, np, nl, b, m, ml, l
	};

	public enum Jong
	{
		None = -1, r = 1, R, rt, s, sw, sg, e, f, fr, fa, fq, ft, fx, fv, fg, a, q, qt, t, T, d, w, c, z, x, v, g
	};
}
