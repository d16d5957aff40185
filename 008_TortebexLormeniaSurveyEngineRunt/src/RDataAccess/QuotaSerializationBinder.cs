/*
 * Redirects deserialization of the three persisted quota types to the current Quota, QuotaLimit
 * and QuotaField classes, matching on full type name whatever the assembly. Any other name is
 * resolved from type and assembly name, and Type.GetType returns null if that fails.
 */
using System;
using System.Runtime.Serialization;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess
{
	public sealed class QuotaSerializationBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type retType = null;
			if (typeName == "Tortebex.Lormenia.Persistent.Quota")
				retType = typeof(Quota);
			else
			if (typeName == "Tortebex.Lormenia.Persistent.QuotaLimit")
				retType = typeof(QuotaLimit);
			else
			if (typeName == "Tortebex.Lormenia.Persistent.QuotaField")
				retType = typeof(QuotaField);
			else
				retType = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));

			return retType;
		}
	}
}
