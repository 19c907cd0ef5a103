// Stand-in for the IGAWorks analytics plugin (Android): session calls are logged, nothing is sent.
using UnityEngine;

namespace IgaworksUnityAOS
{
	public class IgaworksUnityPluginAOS
	{
		public static class Common
		{
			public static void endSession()
			{
				Debug.Log("Igaworks: session ended");
			}
		}
	}
}
