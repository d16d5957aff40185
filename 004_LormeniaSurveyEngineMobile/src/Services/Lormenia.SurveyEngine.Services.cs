/*
 * Implements the survey engine's service interfaces with local, on-device behaviour. Media ids
 * become file URLs, and the path lookups return folders from the current SurveyEnginePathProvider.
 * Renderer and rendering facade factories pick a page renderer from the layout and request, then
 * wire a fixed set of strategies around one shared script links container. Interview history is
 * stored and read through InterviewHistoryDataManager, which is also used to mark entries invalid
 * for navigating back. Survey packages are read with BinaryFormatter, using a binder that remaps
 * two assembly names.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Web;
using Lormenia.SurveyEngine.Mobile.Data;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using Tortebex.Lormenia;
using Tortebex.Lormenia.Authoring;
using Tortebex.Lormenia.Authoring.Capi;
using Email = Tortebex.Lormenia.Authoring.Capi.Email;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.Paths;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DateScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DefaultAndRefused;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DisplayPrecodes;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DynamicQuestion;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.HtmlFormAttributesProvider;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ImageUploadRenderer;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.KeyboardSupport;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.MediaCapture;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Options;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ResourceVersion;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptMinification;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StrategyFactory;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetsProvider;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Facade;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.ImageUploader;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.MediaUpload;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.ScriptRenderer;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.StyleSheetsProvider;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.YuiInitScriptBuilder;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.YuiScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.WixScriptRegistration;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.GeolocationNodeRenderer;
using Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using InterviewHistory = Tortebex.Lormenia.Authoring.InterviewHistory;

namespace Lormenia.SurveyEngine.Mobile.Services {
	/// <summary>
	/// Turns media ids into file URLs by putting the file scheme prefix in front of the upload path
	/// that the current path provider gives for the project and id.
	/// </summary>
	public class SurveyImageUrlProvider : ISurveyImageUrlProvider {
		private const string FilePrefix = "file:///"; 
		public string GetSecureImageUrl(string projectId, string imageId, string r, string s, string sid, Uri baseUri)
		{
			return FilePrefix + SurveyEnginePathProvider.Current.GetImageUploadPath(projectId, imageId);
		}

		/// <summary>
		/// The thumbnail URL is built the same way as the full image URL, so both point at the same
		/// uploaded file.
		/// </summary>
		public string GetSecureImageThumbUrl(string projectId, string imageId, string r, string s, string sid, Uri baseUri)
		{
			return FilePrefix + SurveyEnginePathProvider.Current.GetImageUploadPath(projectId, imageId);
		}

		public string GetSecureVideoUrl(string projectId, string videoId, string r, string s, string sid, Uri baseUri)
		{
			return FilePrefix + SurveyEnginePathProvider.Current.GetVideoUploadPath(projectId, videoId);
		}

		public string GetSecureAudioUrl(string projectId, string audioId, string r, string s, string sid, Uri baseUri)
		{
			return FilePrefix + SurveyEnginePathProvider.Current.GetAudioUploadPath(projectId, audioId);
		}
	}
	
	public class RendererFactory : IRendererFactory
	{
		/// <summary>
		/// Responsive layouts are checked first, so the content type and rendering mode only matter
		/// for layouts that are not responsive. For example, a responsive layout on a dynamic
		/// question callback gives DynamicResponsiveRenderer. A layout that is not responsive, with
		/// Html content, a mode other than modern and no callback, gives Renderer.
		/// </summary>
		ISurveyPageRenderer IRendererFactory.CreateRenderer(SurveyPackage package, IFormInfo requestInfo)
		{
			if (package.SurveyLayout.Responsive)
			{
				if (requestInfo.IsDynamicQuestionCallback)
					return new DynamicResponsiveRenderer();
				return new ResponsiveRenderer();
			}
			
			// Any content type other than Html, or the modern rendering mode, gives ModelRenderer
			// even on a dynamic question callback, because this check comes before the callback
			// check.
			if (requestInfo.SurveyPageContentType != SurveyPageContentType.Html || requestInfo.SurveyPageRenderingMode == LormeniaConstants.SurveyPageRenderingMode.modern)
				return new ModelRenderer();

			if (requestInfo.IsDynamicQuestionCallback)
				return new DynamicQuestionRenderer();
			
			return new Renderer();
		}
	}
	
	/// <summary>
	/// Builds the three rendering facades from fresh strategy objects on every call. Only the
	/// geolocation script strategy is shared, and it is the one given to the constructor, so every
	/// desktop and responsive facade from one factory uses the same instance.
	/// </summary>
	public class RenderingStrategyFactory : IRenderingStrategyFactory
	{
		private readonly IGeolocationScriptStrategy _geolocationScriptStrategy;

		public RenderingStrategyFactory(IGeolocationScriptStrategy geolocationScriptStrategy)
		{
			_geolocationScriptStrategy = geolocationScriptStrategy;
		}

		/// <summary>
		/// Every script strategy that registers links receives the same ScriptLinksContainer, so
		/// the date, YUI and mobile script links all end up in pageAreaBuffer. The container is
		/// given the no-minification and no-version strategies, so links are written without
		/// minified names or version tags. Separate NoVersionStrategy instances fill the version
		/// and code version slots.
		/// </summary>
		public IRenderingFacade CreateDesktop(SurveyChannels surveyChannel, StringBuffer pageAreaBuffer, IStyleSheetUrlBuilder styleSheetUrlProvider)
		{
			var pathsProvider = new RendererPaths();
			var scriptMinificationStrategy = new NoMinificationStrategy();
			var versionStrategy = new NoVersionStrategy();
			var codeVersionStrategy = new NoVersionStrategy();
			var scriptLinksContainer = new ScriptLinksContainer(pageAreaBuffer, scriptMinificationStrategy, versionStrategy);
			var noDefaultAndRefusedStrategy = new NoDefaultAndRefusedStrategy();
			var noKeyboardSupportStrategy = new NoKeyboardSupportStrategy();
			var noDisplayPrecodesStrategy = new NoDisplayPrecodesStrategy();
			var dateScriptRegistrationStrategy = new InvariantCultureDateScriptRegistrationStrategy(scriptLinksContainer, pathsProvider);
			var offlineYuiScriptRegistrationStrategy = new OfflineYuiScriptRegistrationStrategy(scriptLinksContainer, pathsProvider);
			var offlineWixScriptRegistrationStrategy =
				new ScriptRegistrationStrategy(scriptLinksContainer, pathsProvider);
			IYuiInitScriptBuilder mobileYuiInitScriptBuilder = new MobileYuiInitScriptBuilder();

			var dynamicQuestionStrategy = new OnlineDynamicQuestionStrategy();

			// The online style sheets provider is wrapped in the general StyleSheetsProvider, so
			// style sheet URLs come from MobileStyleSheetUrlBuilder over the same RendererPaths as
			// the scripts.
			var onlineStyleSheetsProvider = new OnlineStyleSheetsProvider(new MobileStyleSheetUrlBuilder(pathsProvider));

			IStyleSheetsProvider mobileStyleSheetsProvider = new StyleSheetsProvider(pathsProvider, onlineStyleSheetsProvider);
			
			var onlineImageUploadRendererStrategy = new ImageUploadRendererStrategy(pathsProvider);
			var htmlFormAttributesProvider = new HtmlFormAttributesProvider();
			var mediaCaptureStrategy = new MediaCaptureRendererStrategy(pathsProvider);
			var renderingOptions = new MobileRenderingOptions();

			return new RenderingFacade(scriptLinksContainer,
									   scriptMinificationStrategy,
									   versionStrategy,
									   codeVersionStrategy,
									   noDefaultAndRefusedStrategy,
									   noKeyboardSupportStrategy,
									   noDisplayPrecodesStrategy,
									   dateScriptRegistrationStrategy,
									   offlineYuiScriptRegistrationStrategy,
									   offlineWixScriptRegistrationStrategy,
									   mobileYuiInitScriptBuilder,
									   dynamicQuestionStrategy,
									   mobileStyleSheetsProvider,
									   onlineImageUploadRendererStrategy,
									   htmlFormAttributesProvider,
									   _geolocationScriptStrategy,
									   mediaCaptureStrategy,
									   renderingOptions);
		}
		/// <summary>
		/// The touch facade needs no page buffer or geolocation strategy. It uses an empty form
		/// attributes provider and touch-specific script, style sheet, image upload and media
		/// upload strategies over one RendererPaths instance.
		/// </summary>
		public ITouchRenderingFacade CreateTouch()
		{
			var htmlFormAttributesProvider = new EmptyHtmlFormAttributesProvider();
			var scriptRenderer = new TouchScriptRenderer();
			var rendererPaths = new RendererPaths();
			var styleSheetUrlBuilder = new MobileTouchStyleSheetUrlBuilder();
			var mobileTouchStyleSheetsProvider = new MobileTouchStyleSheetsProvider(rendererPaths,styleSheetUrlBuilder);
			var touchImageUploadRendererStrategy = new TouchImageUploadRendererStrategy(rendererPaths);
			var touchMediaUploadRendererStrategy = new TouchMediaUploadRendererStrategy(rendererPaths);
			return new TouchRenderingFacade(htmlFormAttributesProvider,
											scriptRenderer,
											mobileTouchStyleSheetsProvider,
											touchImageUploadRendererStrategy,
											touchMediaUploadRendererStrategy);
		}

		/// <summary>
		/// Like the desktop facade, but with fewer strategies. Script registration is handled by
		/// MobileScriptRegistrationStrategy, which writes into the same container that the facade
		/// receives, so its extra script lands in pageAreaBuffer.
		/// </summary>
		public IResponsiveRenderingFacade CreateResponsive(StringBuffer pageAreaBuffer, IStyleSheetUrlBuilder styleSheetUrlBuilder)
		{
			var pathsProvider = new RendererPaths();
			var scriptMinificationStrategy = new NoMinificationStrategy();
			var versionStrategy = new NoVersionStrategy();
			var scriptLinksContainer = new ScriptLinksContainer(pageAreaBuffer, scriptMinificationStrategy, versionStrategy);
			var onlineMobileStyleSheetsProvider = new OnlineStyleSheetsProvider(new MobileStyleSheetUrlBuilder(pathsProvider));
			var mobileStyleSheetsProvider = new StyleSheetsProvider(pathsProvider, onlineMobileStyleSheetsProvider);
			var htmlFormAttributesProvider = new HtmlFormAttributesProvider();
			var mediaCaptureStrategy = new MediaCaptureRendererStrategy(pathsProvider);
			var scriptRegistrationStrategy = new MobileScriptRegistrationStrategy(scriptLinksContainer, pathsProvider);

			return new ResponsiveRenderingFacade(scriptLinksContainer,
												 mobileStyleSheetsProvider,
												 htmlFormAttributesProvider,
												 _geolocationScriptStrategy,
												 mediaCaptureStrategy,
												 scriptRegistrationStrategy);
		}
	}

	/// <summary>
	/// The base registration runs first, so the mobile script link is added to the container after
	/// the links the base registers. It also reuses the base's container and paths rather than
	/// keeping its own.
	/// </summary>
	public class ScriptRegistrationStrategy : OfflineWixScriptRegistrationStrategy
	{
		public ScriptRegistrationStrategy(IScriptLinksContainer scriptLinksContainer, IRendererPaths rendererPaths) : base(scriptLinksContainer, rendererPaths) { }

		public override void Register()
		{
			base.Register();
			base.ScriptLinksContainer.Add(RendererPaths.Wix + "mobile.js");
		}

	}

	/// <summary>
	/// The base class is built with its parameterless constructor, so this class holds its own
	/// references to the container and paths for the one extra link it adds after base.Register.
	/// </summary>
	public class MobileScriptRegistrationStrategy : OnlineScriptRegistrationStrategy
	{
		private readonly IScriptLinksContainer _scriptLinksContainer;
		private readonly IRendererPaths _rendererPaths;

		public MobileScriptRegistrationStrategy(IScriptLinksContainer scriptLinksContainer, IRendererPaths rendererPaths)
		{
			_scriptLinksContainer = scriptLinksContainer;
			_rendererPaths = rendererPaths;
		}

		public override void Register()
		{
			base.Register();
			_scriptLinksContainer.Add(_rendererPaths.Wix + "mobile_responsive.js");
		}
	}

	/// <summary>
	/// Each member passes straight through to System.Web.HttpUtility with the same arguments, so
	/// encoding and decoding results, including those for null input, are the ones that class
	/// gives.
	/// </summary>
	class MobileHttpUtility : IHttpUtility
	{
		public string HtmlEncode(string s)
		{
			return HttpUtility.HtmlEncode(s);
		}

		public string HtmlEncode(object o)
		{
			return HttpUtility.HtmlEncode(o);
		}

		public string HtmlDecode(string s)
		{
			return HttpUtility.HtmlDecode(s);
		}

		public string UrlPathEncode(string s)
		{
			return HttpUtility.UrlPathEncode(s);
		}

		public string UrlDecode(string s)
		{
			return HttpUtility.UrlDecode(s);
		}

		public string UrlEncode(string s)
		{
			return HttpUtility.UrlEncode(s);
		}

		public string UrlDecode(string s, Encoding e)
		{
			return HttpUtility.UrlDecode(s, e);
		}

		public string UrlEncode(string s, Encoding e)
		{
			return HttpUtility.UrlEncode(s, e);
		}

		public string HtmlAttributeEncode(string s)
		{
			return HttpUtility.HtmlAttributeEncode(s);
		}

		public NameValueCollection ParseQueryString(string query)
		{
			return HttpUtility.ParseQueryString(query);
		}
	}
	
	/// <summary>
	/// Both lookups read from the current SurveyEnginePathProvider. The root is its surveys root,
	/// and a project folder is the path it gives for the project id.
	/// </summary>
	public class SurveyPathProvider : ISurveyPathProvider
	{
		public string GetSurveysRootFolder(bool searchDeploymentServers, bool isTest, bool isProduction, bool isExternalQuickTest)
		{
			return SurveyEnginePathProvider.Current.SurveysRoot;
		}
		
		public string GetSurveyFolder(string projectId, bool searchDeploymentServers, bool isTest, bool isProduction, bool isExternalQuickTest)
		{
			return SurveyEnginePathProvider.Current.GetProjectPath(projectId);
		}
	}

	/// <summary>
	/// The custom code base path is the custom code library folder of the current path provider.
	/// </summary>
	public class JavascriptCustomCodeProvider : ICustomCodePathProvider
	{
		public string GetCustomCodeBasePath()
		{
			return SurveyEnginePathProvider.Current.CustomCodeLibrary;
		}
	}
	/// <summary>
	/// Does not build a PDF here. It stores the email through EmailDataManager under the email's
	/// own ProjectId, so a null email fails before anything is stored.
	/// </summary>
	class PdfService : IPdfService
	{
		public void StartGeneratePdfTask(int companyId, Email email)
		{
			var emailDataManager = new EmailDataManager();
			emailDataManager.AddEmail(email.ProjectId, email);
		}
	}

	/// <summary>
	/// Returns local time, not UTC, so stored timestamps that come from this provider follow the
	/// device's time zone.
	/// </summary>
	class CurrentDateTimeProvider : ICurrentDateTimeProvider
	{
		public DateTime Now()
		{
			return DateTime.Now;
		}
	}
	
	/// <summary>
	/// Every setter does nothing and every getter returns null, so callers that read headers or the
	/// request type through this service must handle null.
	/// </summary>
	public class DummyHttpContextService : IHttpContextService
	{
		public void SetContentType(string contentType) { }
		public void SetCookie(string name, string value, DateTime expires) { }
		public void SetHeader(string name, string value) { }
		public void RetrieveCookies() { }
		public void SaveCookies() { }
		public string GetAllHeaders() { return null; }
		public string GetRequestType() { return null; }
		public string GetHeader(string name) { return null; }

	}
	
	public class InterviewHistoryService : IInterviewHistoryService
	{
		/// <summary>
		/// One data manager is created per service instance, and all history reads and writes for
		/// every project go through it.
		/// </summary>
		private readonly InterviewHistoryDataManager _interviewHistoryDataManager;

		public InterviewHistoryService()
		{
			_interviewHistoryDataManager = new InterviewHistoryDataManager();
		}

		/// <summary>
		/// Inserts one row per question id, and every row gets the same sequence number, loop
		/// context, call block state and direction. The back-to flag comes from NodeInfo for each
		/// id. An empty array inserts nothing, and a null array throws when the loop starts.
		/// </summary>
		public void AddInterviewHistoryEntries(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId, string[] questionIds,
			string loopContext, string callBlockState, int sequenceNumber, InterviewHistory.Direction direction)
		{
			foreach (var questionId in questionIds)
			{
				var ni = new NodeInfo(questionId);

				var validForBackTo = ni.IsValidForBackTo;

				var entry = new Data.Model.InterviewHistory()
				{
					ResponseId = responseId,
					SequenceNumber = sequenceNumber,
					QuestionId = questionId,
					LoopContext = loopContext,
					CallBlockState = callBlockState,
					Direction = direction.ToString(),
					ValidForBackTo = validForBackTo,
					Timestamp = DateTime.Now
				};
				
				_interviewHistoryDataManager.InsertInterviewHistory(projectId, entry);
			}
		}

		/// <summary>
		/// Converts the stored rows, in the order the data manager returns them, into the engine's
		/// history collection. The stored direction text is parsed back to the enum, and a null
		/// value becomes Initial.
		/// </summary>
		public InterviewHistory.InterviewHistoryCollection GetInterviewHistory(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId)
		{
			var collection = new InterviewHistory.InterviewHistoryCollection();
			var entries = _interviewHistoryDataManager.GetInterviewHistory(projectId, responseId);
			foreach (var entry in entries)
			{
				// Enum.Parse throws ArgumentException if the stored text is not a member name of
				// Direction, so stored values must match the names written by
				// AddInterviewHistoryEntries.
				var direction = entry.Direction != null ? (InterviewHistory.Direction)Enum.Parse(typeof(InterviewHistory.Direction), entry.Direction) : InterviewHistory.Direction.Initial;
				var interviewHistoryEntry = new InterviewHistory.InterviewHistoryEntry(
					entry.ResponseId,
					entry.QuestionId,
					entry.LoopContext,
					entry.SequenceNumber,
					entry.Timestamp,
					entry.ValidForBackTo,
					direction,
					entry.CallBlockState);				
				
				collection.Add(interviewHistoryEntry);
			}

			return collection;
		}

		public int GetMaxSequenceNumber(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId)
		{
			return _interviewHistoryDataManager.GetMaxSequenceNumber(projectId, responseId);
		}

		public void DeleteHistoryEntries(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId)
		{
			_interviewHistoryDataManager.DeleteInterviewHistory(projectId, responseId);
		}

		/// <summary>
		/// Finds the latest earlier visit to the page shown last and marks everything after that
		/// visit invalid for going back. With fewer than two entries nothing changes.
		/// </summary>
		public void SetEntriesInvalidForBackTo(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId)
		{
			var interviewHistory = GetInterviewHistory(projectId, databaseType, responseId);
			if (interviewHistory.Count > 1)
			{
				var interviewHistoryEntry = interviewHistory[interviewHistory.Count - 1];

				var maxSequenceNumber = -1;
				// Searches backwards from the second-to-last entry for a valid entry with the same
				// question, loop context and call block state. For example, with sequences 1 to 5
				// where entry 5 and entry 2 both hold Q3 in the same context, the result is 2.
				for (var i = interviewHistory.Count - 2; i >= 0; i--)
				{
					var entry = interviewHistory[i];
					if (entry.IsValidForBackTo && entry.QuestionId == interviewHistoryEntry.QuestionId && entry.LoopContext == interviewHistoryEntry.LoopContext && entry.CallBlockState == interviewHistoryEntry.CallBlockState)
					{
						maxSequenceNumber = entry.SequenceNumber;
						break;
					} 
				}

				// If no match is found, maxSequenceNumber stays at -1 and nothing is updated. In
				// the example above, entries 3, 4 and 5 are marked, and this includes the last
				// entry itself.
				if (maxSequenceNumber > -1)
				{
					foreach (var entry in interviewHistory.Cast<InterviewHistory.InterviewHistoryEntry>().Where(entry => entry.SequenceNumber > maxSequenceNumber))
					{
						_interviewHistoryDataManager.SetInvalidForBackTo(projectId, entry.ResponseId, entry.SequenceNumber, entry.QuestionId);
					}
				}
			}
		}

		/// <summary>
		/// The Guid-based overloads are not available here and always throw, so callers must use
		/// the response id methods.
		/// </summary>
		public void DeleteResponseHistory(string projectId, LormeniaConstants.DatabaseType databaseType, Guid rowGuid)
		{
			throw new NotSupportedException();
		}

		public void AddInterviewHistoryEntry(string projectId, LormeniaConstants.DatabaseType databaseType, Guid rowGuid, InterviewHistory.InterviewHistoryEntry interviewHistoryEntry)
		{
			throw new NotSupportedException();
		}
	}
	
	public class SurveyPackageDeserializer : ISurveyPackageDeserializer
	{
		/// <summary>
		/// Redirects type lookups from two assembly names to the assembly that holds
		/// LormeniaConstants, so serialized packages resolve to the types that are actually loaded.
		/// </summary>
		private sealed class SurveyEngineBinder : SerializationBinder
		{
			private readonly string _dependencyAssemblyName;

			public SurveyEngineBinder()
			{
				var assembly = typeof(LormeniaConstants).Assembly;
				_dependencyAssemblyName = assembly.FullName;
			}

			public override Type BindToType(string assemblyName, string typeName)
			{
				// The trailing comma in each prefix restricts the match to those exact simple
				// names, so an assembly whose name continues with a further dot segment keeps its
				// own name.
				if (assemblyName.StartsWith("Tortebex.Lormenia,") ||
					assemblyName.StartsWith("Tortebex.Lormenia.Authoring,"))
				{
					assemblyName = _dependencyAssemblyName;
				}

				// Type.GetType is called without throwOnError, so a name that cannot be resolved
				// yields null rather than an exception from this method.
				var type = Type.GetType($"{typeName}, {assemblyName}");
				return type;
			}
		}
		
		/// <summary>
		/// Opens the file for reading and disposes the stream after the stream overload returns or
		/// throws.
		/// </summary>
		public SurveyPackage DeserializeSurveyPackage(string filename)
		{
			using (var stream = File.OpenRead(filename))
			{
				return DeserializeSurveyPackage(stream);
			}
		}

		/// <summary>
		/// Wraps the bytes in a MemoryStream for the stream overload. A null array throws
		/// ArgumentNullException from the MemoryStream constructor.
		/// </summary>
		public T Deserialize<T>(byte[] bytes)
		{
			using (var memoryStream = new MemoryStream(bytes))
			{
				return Deserialize<T>(memoryStream);
			}
		}

		/// <summary>
		/// Uses the same binder, simple assembly format and surrogate selector as the package
		/// overload. The cast to T throws InvalidCastException if the stored graph has another root
		/// type.
		/// </summary>
		public T Deserialize<T>(Stream stream)
		{
			var formatter = new BinaryFormatter
			{
				Binder = new SurveyEngineBinder(),
				AssemblyFormat = FormatterAssemblyStyle.Simple,
				SurrogateSelector = new SurveyPackageSerializationSurrogate().GetSurrogateSelector()
			};

			var package = formatter.Deserialize(stream);
			return (T)package;
		}

		/// <summary>
		/// A null stream is rejected up front. The deserialized root must be a SurveyPackage,
		/// otherwise the cast throws.
		/// </summary>
		public SurveyPackage DeserializeSurveyPackage(Stream input)
		{
			if (input == null)
			{
				throw new ArgumentNullException(nameof(input));
			}

			var formatter = new BinaryFormatter
			{
				Binder = new SurveyEngineBinder(),
				AssemblyFormat = FormatterAssemblyStyle.Simple,
				SurrogateSelector = new SurveyPackageSerializationSurrogate().GetSurrogateSelector()
			};

			return (SurveyPackage)formatter.Deserialize(input);
		}
	}
}
