using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The newbie guide, entered as the start's "guide" does for the loaded player: Steps 1 to 17 on "GuideBeforeScene"
// and "Map_0_0", the hot-patch script's hints and the player's taps and drags, to the trailer at the end.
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
				while (DateTime.UtcNow < end && !log.ToString().Contains("the guide is over"))
				{
					UnityHost.Step();
					GuideContent.Play();
				}
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("HotPatchMain: the guide is over", log.ToString());
			Assert.DoesNotContain("Exception", log.ToString());
			// A hint for each of the twelve taps and the two pickups: the heroes lived to the last step, where a fight
			// lost by both would have ended the guide early.
			Assert.Equal(14, Regex.Matches(log.ToString(), "guide hint on").Count);
		}
	}

	[Fact]
	public void TheBossDropsAPotionWhenItLosesHealthInTheGuidesFight()
	{
		using (StartTests.SignIn("newbie"))
		{
			// The guide's boss fight drops items by health lost (mode 1); a dropped item runs on its timer, unlike the
			// ones the guide places on the ground.
			GuideContent.Enter();
			bool dropped = false;
			DateTime end = DateTime.UtcNow.AddSeconds(30);
			while (DateTime.UtcNow < end && !dropped)
			{
				UnityHost.Step();
				GuideContent.Play();
				dropped = bsBattleItemBuilder.inst != null && bsBattleItemBuilder.inst.itemSaveList.Exists(a => a.overTimerAge > 0);
			}
			Assert.True(dropped);
		}
	}
}
