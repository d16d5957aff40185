using System;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.Authoring.FusionIntergration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Loop;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Runtime.InternalFacades;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.SelfCompletion;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
namespace Tortebex.Lormenia.SurveyEngine.Runtime
{
}
