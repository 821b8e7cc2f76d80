using UnityEngine;
using Xunit;

// The rectangle-against-circle rule behind the battle's rectangle ranges.
public class MathFuncTests
{
	static readonly Vector2 A = new Vector2(0, 0), B = new Vector2(4, 0), C = new Vector2(4, 2), D = new Vector2(0, 2);

	[Fact]
	public void CircleHitsRectangleInsideOnAnEdgeButNotPastIt()
	{
		Assert.True(mathFunc.rectInsCycle(A, B, C, D, new Vector2(2, 1), 0.1f));
		Assert.True(mathFunc.rectInsCycle(A, B, C, D, new Vector2(2, -0.5f), 0.5f));
		Assert.False(mathFunc.rectInsCycle(A, B, C, D, new Vector2(2, -0.6f), 0.5f));
		// Beside an edge's line but past its end: only a corner could touch it.
		Assert.False(mathFunc.rectInsCycle(A, B, C, D, new Vector2(5, -0.4f), 0.5f));
	}
}
