using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.Authoring.FusionIntergration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Loop;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Server.Integration;
using Tortebex.Lormenia.SurveyEngine.Utility;
using xcore = Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.RuntimeExceptions;
using Tortebex.Lormenia.SurveyEngine.Common.SurveyModel;
using Tortebex.Lormenia.SurveyEngine.Common.SurveyPackage;
using Tortebex.Lormenia.SurveyEngine.Common.Test;
using Tortebex.Lormenia.SurveyEngine.Runtime.InternalFacades;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Support.Logging;
using Tortebex.Lormenia.SurveyEngine.Utility.Data;
using ScriptExecutionContext = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.ScriptExecutionContext;
using Tortebex.Lormenia.SurveyEngine.Common;
using ChartUtilities = Tortebex.Lormenia.SurveyEngine.Server.Integration.ChartUtilities;
using InterviewProgress = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.InterviewProgress;
using Object = Java.Lang.Object;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.SelfCompletion;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Events;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Layout;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.RespondentsInvitations;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Language;
namespace Tortebex.Lormenia.SurveyEngine.Runtime
{
}
