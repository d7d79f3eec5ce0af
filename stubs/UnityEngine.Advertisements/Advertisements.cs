// Stand-in for the Unity Ads types (an ad service, not rebuilt): the options and results the game passes.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}
}
