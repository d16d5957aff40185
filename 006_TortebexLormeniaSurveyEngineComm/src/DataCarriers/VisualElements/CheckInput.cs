using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    [Serializable]
    public class CheckInput : Input, ILayoutBoxPart
    {
        public CheckInput(Declarator decl, String val, String id) : base(decl, id)
        {
            this.val = val;
        }

        #region implementation

        private string val;

        #endregion

        #region interface

        public string Value
        {
            get { return val; }
        }

        #endregion

        #region ILayoutBox implementation

        public override void Traverse(ILegacyLayoutRenderer v)
        {
            v.CheckInputProcess(this);
        }

        #endregion

        /// <summary>
        /// The image properties below are plain storage; how empty or null values are rendered is
        /// up to the renderer that reads them.
        /// </summary>
        private string _DefaultImageUrl;

        /*
         * Gets or sets the URL for the default image to be rendered.   When an empty string is assigned, no image will be
         * rendered for this representation.   <c>null</c> is defunct-and will render no image.
         */

        public string DefaultImageUrl
        {
            get { return _DefaultImageUrl; }
            set { _DefaultImageUrl = value; }
        }

        private string _HoverImageUrl;

        /*
         * Gets or sets the URL for the alternative image to be rendered on the mouse-over event.  When an empty string is assigned, no image is rendered when the mouse passes over the object.
         */

        public string HoverImageUrl
        {
            get { return _HoverImageUrl; }
            set { _HoverImageUrl = value; }
        }

        private string _SelectedImageUrl;

        /*
         * Gets or sets the URL for the alternative image to be rendered when the element is checked-or selected.  When an empty string is assigned, no image is rendered when element is selected; when `null,' it is defunct-and will not render an image.
         */

        public string SelectedImageUrl
        {
            get { return _SelectedImageUrl; }
            set { _SelectedImageUrl = value; }
        }

        private bool _RenderAsImage;

        /*
         * Gets or sets whether an Image URL should be rendered as an image instead of an Input control.  Default is `false.'
         */

        public bool RenderAsImage
        {
            get { return _RenderAsImage; }
            set { _RenderAsImage = value; }
        }

        /// <summary>
        /// Width and height are strings so they can be copied into markup attributes as given.
        /// </summary>
        private string _ImageWidth;

        /*
         * Gets or sets the width to be attached to the image-For example, &lt;img src="imageURL.xxx" width="30"/&gt;<para>When this value is empty or `null,' no width will be rendered.</para>
         */

        public string ImageWidth
        {
            get { return _ImageWidth; }
            set { _ImageWidth = value; }
        }

        private string _ImageHeight;

        /*
         * Gets or sets the height to be attached to the image - For example, &lt;img src="imageURL.xxx" height="30"/&gt;.  If this value is empty or `null,' no height will be rendered.
         */

        public string ImageHeight
        {
            get { return _ImageHeight; }
            set { _ImageHeight = value; }
        }
    }
}
