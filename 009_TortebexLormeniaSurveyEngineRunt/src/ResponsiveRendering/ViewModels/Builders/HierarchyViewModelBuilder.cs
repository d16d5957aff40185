/*
 * Builds the view model for a hierarchy (tree) question. The tree is fetched from the hierarchy
 * service for the current response and then rebuilt as view-model nodes. Branches that are neither
 * selectable nor have children are pruned. The stored answer is then mapped back to a node code in
 * that tree. Hierarchy must be set before Value, because GetExtendedValue walks
 * ViewModel.Hierarchy.
 */
using System.Collections.Generic;
using System.Linq;
using Lormenia.Extensibility.Sdk.SurveyEngine;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using LormeniaConstants = Tortebex.Lormenia.LormeniaConstants;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class HierarchyViewModelBuilder : QuestionViewModelBuilder<HierarchyViewModel, SingleQuestionModel>
	{
		/// <summary>
		/// This is the source of the raw tree, called once for each BuildContent.
		/// </summary>
		private readonly IHierarchyApiService _hierarchyApiService;

		public HierarchyViewModelBuilder(SingleQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader, IHierarchyApiService hierarchyApiService)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
			_hierarchyApiService = hierarchyApiService;
		}

		protected override void BuildContent()
		{
			base.BuildContent();
			ViewModel.ForceLowestLevel = Model.HierarchyForceLowestLevel;
			ViewModel.MandatoryLevelText = ResourceReader.GetResource("WI_HIERARCHY_SELECT")[PageContext.LanguageId];
			ViewModel.OptionalLevelText = ResourceReader.GetResource("WI_HIERARCHY_OPTIONAL")[PageContext.LanguageId];
			ViewModel.Hierarchy = BuildHierarchy();
			// This reads the same response value that RequestHierarchyData sent to the service,
			// and resolves it against the tree built on the line above.
			ViewModel.Value = GetExtendedValue(ResponseReader.GetDisplayValue(Model.Id));
		}

		protected override void BuildValidation()
		{
			ViewModel.ValidationRules = ValidationBuilder.ValidateRequired(ViewModel)
				.ValidateHierarchy(ViewModel)
				.Build();
		}

		protected override void BuildNodeType()
		{
			ViewModel.NodeType = "Hierarchy";
		}

		private HierarchyNodeViewModel BuildHierarchy()
		{
			// The root node is synthetic: it has a caption and children but no Answer. A null
			// Elements list becomes an empty list, so Children is never null.
			var rawHierarchy = RequestHierarchyData();
			return new HierarchyNodeViewModel
			{
				Caption = rawHierarchy.Caption,
				HasChildren = true,
				Children = rawHierarchy.Elements?.Where(FilterRawNodes).Select(BuildHierarchyNodeViewModel).ToList() ?? new List<HierarchyNodeViewModel>()
			};
		}

		private SurveyHierarchyResponse RequestHierarchyData()
		{
			// The request definition is assembled from the lookup table id, the force-lowest-level
			// flag, single drop-down mode and the model's answer display order, cast to the
			// traverse order type.
			var hierarchyDefinition = new HierarchyQuestion(null, 0, Model.LookupTableId, Model.HierarchyForceLowestLevel, LormeniaConstants.HierarchyUIMode.SingleDropDown, (Tortebex.Lormenia.Authoring.Schema.TraverseOrderType)Model.AnswerListDisplayOrder);
			var currentSelection = ResponseReader.GetDisplayValue(Model.Id);
			return _hierarchyApiService.GetHierarchyResponse(currentSelection, PageContext.LanguageId, "", true, hierarchyDefinition);
		}

		private static bool FilterRawNodes(HierarchyElement rawNode)
		{
			// A node that has no children and is not selectable is dropped, together with its
			// whole subtree.
			return rawNode.HasChildren || rawNode.IsSelectable;
		}

		/// <summary>
		/// Each node's answer code is "{Key}_{TableId}", so every code contains an underscore.
		/// GetExtendedValue relies on this when it strips the suffix.
		/// </summary>
		private static HierarchyNodeViewModel BuildHierarchyNodeViewModel(HierarchyElement rawNode)
		{
			return new HierarchyNodeViewModel
			{
				Answer = new AnswerViewModel
				{
					Code = $"{rawNode.Key}_{rawNode.TableId}",
					Text = rawNode.Value
				},
				Caption = rawNode.Caption,
				IsSelectable = rawNode.IsSelectable,
				HasChildren = rawNode.HasChildren,
				Children = rawNode.Elements?.Where(FilterRawNodes).Select(BuildHierarchyNodeViewModel).ToList() ?? new List<HierarchyNodeViewModel>()
			};
		}

		/// <summary>
		/// An empty or null stored value gives null without walking the tree.
		/// </summary>
		private string GetExtendedValue(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return null;
			}

			var targetNode = ViewModel.Hierarchy;

			while (true)
			{
				// At each level the walk takes the first child that has children of its own, and
				// it stops at the deepest such node. Children is never null, so Any() is always
				// defined.
				var childNode = targetNode.Children.FirstOrDefault(node => node.Children.Any());
				if (childNode == null)
				{
					break;
				}

				targetNode = childNode;
			}

			// If nothing matches, the fallback is the parent node's code. At the synthetic root,
			// Answer is null, so that fallback gives null.
			return targetNode.Children.Select(node => node.Answer.Code).FirstOrDefault(code => code.Substring(0, code.LastIndexOf('_')) == value) ?? targetNode.Answer?.Code;
		}
	}
}
