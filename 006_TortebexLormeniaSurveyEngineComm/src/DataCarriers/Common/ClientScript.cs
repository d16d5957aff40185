/*
 * Serializable carrier with a private script-presence flag and an untyped script list.
 */
using System;
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	[Serializable]
	public class ClientScript
	{
        private bool containsScript = false; 
        private ArrayList scripts;
		public ClientScript() {}
	}
}
