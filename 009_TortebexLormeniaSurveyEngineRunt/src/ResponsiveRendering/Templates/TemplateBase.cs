/*
 * Provides the runtime text template base that derived templates write into: TransformText
 * produces output by calling Write and WriteLine, which append to one shared StringBuilder and
 * insert the current indent at the start of each line. Indents form a stack, pushed and popped as
 * strings whose lengths are recorded, and ToStringHelper formats expression values with the
 * invariant culture unless given another provider. BuildCssClass and Encode add HTML-encoding
 * helpers on top. Nothing here clears the buffer between TransformText calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates {
    
    
    /// <summary>
    /// Base class for this transformation
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "12.0.0.0")]
    public abstract class TemplateBase {
        #region Fields
        /// <summary>
        /// Created lazily by GenerationEnvironment; assigning null there makes the next read start
        /// a fresh builder.
        /// </summary>
        private global::System.Text.StringBuilder generationEnvironmentField;
        
        /// <summary>
        /// Length of each pushed indent, newest last, so PopIndent can strip exactly the text of
        /// the latest push.
        /// </summary>
        private global::System.Collections.Generic.List<int> indentLengthsField;

        private string currentIndentField = "";
        
        /// <summary>
        /// True when the last appended text ended with Environment.NewLine, which tells the next
        /// Write to lead with the current indent.
        /// </summary>
        private bool endsWithNewline;
        
        private global::System.Collections.Generic.IDictionary<string, object> sessionField;

        private TemplateBase.ToStringInstanceHelper toStringHelperField = new TemplateBase.ToStringInstanceHelper();
        #endregion

        public abstract string TransformText();

        public virtual void Initialize()
        {
            
        }
        
        #region Properties
        protected global::System.Text.StringBuilder GenerationEnvironment {
            get {
                if ((this.generationEnvironmentField == null)) {
                    this.generationEnvironmentField = new global::System.Text.StringBuilder();
                }
                return this.generationEnvironmentField;
            }
            set {
                this.generationEnvironmentField = value;
            }
        }
        
        private global::System.Collections.Generic.List<int> indentLengths {
            get {
                if ((this.indentLengthsField == null)) {
                    this.indentLengthsField = new global::System.Collections.Generic.List<int>();
                }
                return this.indentLengthsField;
            }
        }
        
        public string CurrentIndent {
            get {
                return this.currentIndentField;
            }
        }

        public virtual global::System.Collections.Generic.IDictionary<string, object> Session {
            get {
                return this.sessionField;
            }
            set {
                this.sessionField = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Null or empty text is dropped without touching the indent state. With indent "\t" and
        /// newline "\r\n", writing "a\r\nb\r\n" to an empty buffer appends "\ta\r\n\tb\r\n",
        /// leaving the next line's indent to the next Write.
        /// </summary>
        public void Write(string textToAppend) {
            if (string.IsNullOrEmpty(textToAppend)) {
                return;
            }
            // If we're starting off, or if the previous text ended with a newline,
            // we have to append the current indent first.
            if (((this.GenerationEnvironment.Length == 0) 
                        || this.endsWithNewline)) {
                this.GenerationEnvironment.Append(this.currentIndentField);
                this.endsWithNewline = false;
            }
            // Check if the current text ends with a newline
            var testX = textToAppend.EndsWith(Environment.NewLine, StringComparison.CurrentCulture);
            if (testX) {
                this.endsWithNewline = true;
            }
            // This is an optimization. If the current indent is "", then we don't have to do any
            // of the more complex stuff further down.
            if ((this.currentIndentField.Length == 0)) {
                this.GenerationEnvironment.Append(textToAppend);
                return;
            }
            // Everywhere there is a newline in the text, add an indent after it
            textToAppend = textToAppend.Replace(Environment.NewLine, (Environment.NewLine + this.currentIndentField));
            // If the text ends with a newline, then we should strip off the indent added at the very end
            // because the appropriate indent will be added when the next time Write() is called
            if (this.endsWithNewline) {
                this.GenerationEnvironment.Append(textToAppend, 0, (textToAppend.Length - this.currentIndentField.Length));
            }
            else {
                this.GenerationEnvironment.Append(textToAppend);
            }
        }
        
        /// <summary>
        /// AppendLine adds Environment.NewLine directly, outside the indent logic, then marks the
        /// line ended so the next Write indents.
        /// </summary>
        public void WriteLine(string textToAppend) {
            this.Write(textToAppend);
            this.GenerationEnvironment.AppendLine();
            this.endsWithNewline = true;
        }
        
        /// <summary>
        /// Formats with the current culture, unlike ToStringHelper, which defaults to the invariant
        /// one, so numbers or dates may render differently through the two paths.
        /// </summary>
        public void Write(string format, params object[] args) {
            this.Write(string.Format(global::System.Globalization.CultureInfo.CurrentCulture, format, args));
        }
        
        public void WriteLine(string format, params object[] args) {
            this.WriteLine(string.Format(global::System.Globalization.CultureInfo.CurrentCulture, format, args));
        }
        
        /// <summary>
        /// A null indent throws; an empty one is allowed and is recorded as length 0.
        /// </summary>
        public void PushIndent(string indent) {
            if ((indent == null)) {
                throw new global::System.ArgumentNullException("indent");
            }
            this.currentIndentField = (this.currentIndentField + indent);
            this.indentLengths.Add(indent.Length);
        }
        
        /// <summary>
        /// Pushing "\t" then "  " gives "\t  "; popping returns "  " and leaves "\t". An empty
        /// stack or a zero-length entry returns "" and leaves the indent unchanged.
        /// </summary>
        public string PopIndent() {
            string returnValue = "";
            if ((this.indentLengths.Count > 0)) {
                int indentLength = this.indentLengths[(this.indentLengths.Count - 1)];
                this.indentLengths.RemoveAt((this.indentLengths.Count - 1));
                if ((indentLength > 0)) {
                    returnValue = this.currentIndentField.Substring((this.currentIndentField.Length - indentLength));
                    this.currentIndentField = this.currentIndentField.Remove((this.currentIndentField.Length - indentLength));
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Drops every pushed indent at once; text already written keeps its indentation.
        /// </summary>
        public void ClearIndent() {
            this.indentLengths.Clear();
            this.currentIndentField = "";
        }
        #endregion

        #region Helper methods
        public TemplateBase.ToStringInstanceHelper ToStringHelper {
            get {
                return this.toStringHelperField;
            }
        }
        
        public class ToStringInstanceHelper {
            private IFormatProvider formatProviderField = CultureInfo.InvariantCulture;
            
            public IFormatProvider FormatProvider {
                get {
                    return this.formatProviderField ;
                }
                // A null assignment is ignored, so the provider is never null and stays invariant
                // unless replaced.
                set {
                    if ((value != null)) {
                        this.formatProviderField = value;
                    }
                }
            }

            /// <summary>
            /// Overloads are picked by static type: strings and numbers come here, where null gives
            /// an empty string, while other values go to the object overload, where null throws.
            /// </summary>
            public string ToStringWithCulture(IConvertible objectToConvert) {
                if ((objectToConvert == null)) {
                    return "";
                }
                return objectToConvert.ToString(this.formatProviderField);
            }
            
            public string ToStringWithCulture(object objectToConvert) {
                if ((objectToConvert == null)) {
                    throw new global::System.ArgumentNullException("objectToConvert");
                }

                // Uses a public ToString(IFormatProvider) when the runtime type has one, passing
                // the configured provider, and falls back to the plain ToString otherwise.
                MethodInfo toStringMethod = objectToConvert.GetType().GetMethod("ToString", new Type[] { typeof(IFormatProvider) });
                if ((toStringMethod == null)) {
                    return objectToConvert.ToString();
                } else {
                    return ((string)(toStringMethod.Invoke(objectToConvert, new object[] { this.formatProviderField })));
                }
            }
        }
        #endregion

        /// <summary>
        /// Blank or null entries are dropped and the rest trimmed before joining and encoding, so
        /// ("a", null, " b ", "") gives "a b"; all-blank input joins to an empty string before
        /// encoding.
        /// </summary>
        public static string BuildCssClass(params string[] cssClasses)
        {
            IEnumerable<string> trimmedClasses = cssClasses
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Select(x => x.Trim());

            return HttpUtil.HtmlEncode(string.Join(" ", trimmedClasses));
        }

        /// <summary>
        /// Exposes HttpUtil.HtmlEncode to derived templates for escaping text they write.
        /// </summary>
        protected static string Encode(string value)
        {
            return HttpUtil.HtmlEncode(value);
        }
    }
}
