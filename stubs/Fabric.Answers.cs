// Stand-in for the Answers analytics service: a custom event is logged by its name.
using System.Collections.Generic;
using UnityEngine;

namespace Fabric.Answers
{
	public class Answers
	{
		public static void LogCustom(string eventName, Dictionary<string, object> customAttributes) { Debug.Log("Answers.LogCustom: " + eventName); }
	}
}
