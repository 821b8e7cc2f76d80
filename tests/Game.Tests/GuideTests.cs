using System;
using System.IO;
using UnityEngine;
using Xunit;

// The newbie guide, entered as the start's "guide" does for the loaded player: Steps 1 to 17 on "GuideBeforeScene"
// and "Map_0_0", the hot-patch script's hints and the player's taps, to the trailer at the end.
public class GuideTests
{
	[Fact]
	public void TheGuideRunsFromItsFirstStepToTheTrailer()
	{
		using (StartTests.SignIn("newbie"))
		{
			TextWriter console = Console.Out;
			StringWriter log = new StringWriter();
			Console.SetOut(log);
			try
			{
				GuideContent.Enter();
				DateTime end = DateTime.UtcNow.AddSeconds(30);
				while (DateTime.UtcNow < end && !log.ToString().Contains("the guide is over") && !log.ToString().Contains("Exception"))
				{
					UnityHost.Step();
					GuideContent.Play();
				}
			}
			finally
			{
				Console.SetOut(console);
			}
			File.WriteAllText("/tmp/guidetest.log", log.ToString());
			Assert.Contains("HotPatchMain: the guide is over", log.ToString());
			Assert.DoesNotContain("Exception", log.ToString());
		}
	}
}
