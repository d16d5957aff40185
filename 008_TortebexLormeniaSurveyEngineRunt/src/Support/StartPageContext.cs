using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    /// <summary>
    /// Keeps the page's start context, taken from the form first and then from the buffer manager.
    /// </summary>
    internal class StartPageContext
    {
        private readonly IFormInfo _formInfo;
        private readonly BufferManager _bufferManager;
        private string _context;

        public StartPageContext(IFormInfo formInfo, BufferManager bufferManager)
        {
            _formInfo = formInfo;
            _bufferManager = bufferManager;
        }

        public string Context
        {
            get {
                // Request the original context from the buffer manager as the script might have resulted 
                // in a redirect in which case the context we need is in the buffer manager
                if (string.IsNullOrEmpty(_context))
                {
                    _context = _formInfo.StartContext;
                    if (string.IsNullOrEmpty(_context))
                    {
                        _context = _bufferManager.GetStartPageContext();
                    }
                }
                return _context;
            }
            set {
                // The local value is always updated, even in reviewing mode when nothing is
                // buffered.
                _context = value;
                // Buffer the original context so it can be efficiently retrieved across postbacks
                // Only do it for normal respondents
                if (!_formInfo.IsInReviewingMode)
                {
                    _bufferManager.SetStartPageContext(value);
                }
            }
        }
    }
}
