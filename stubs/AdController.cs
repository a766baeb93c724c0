// Stand-in for Leadbolt's ad SDK (AdController): it prints what an ad would do and shows nothing.
using System;

public static class AdController
{
	public const string TYPE_DISPLAY = "display";
	static string section;

	public static void initAdWithSectionId(string sectionId, string type) { section = sectionId + " (" + type + ")"; }

	public static void loadAd() { Console.WriteLine("ads: leadbolt ad loaded for section " + section); }
}
