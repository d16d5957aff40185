/*
 * Represents one answer option of a question for data-contract serialization. It carries the code,
 * texts, selection state, form key/value, other-answer link and three image URLs. Most members are
 * left out of the output when they hold their default value, so an unselected answer writes no
 * Selected element. Clone<T> copies these values into a new instance of Answer or of a subclass.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class Answer : IListMember, IAnswerImages
    {
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public virtual string Code { get; set; }

        [DataMember(Order = 2, IsRequired = false)]
        public virtual string Text { get; set; }

        [DataMember(Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public virtual string RightText { get; set; }

        /// <summary>
        /// The properties are virtual, so a subclass such as HeaderAnswer can redeclare them with
        /// its own data-member settings.
        /// </summary>
        [DataMember(Order = 4, IsRequired = false, EmitDefaultValue = false)]
        public virtual bool Selected { get; set; }

        [DataMember(Order = 6, IsRequired = false, EmitDefaultValue = false)]
        public virtual string Key { get; set; }

        [DataMember(Order = 7, IsRequired = false, EmitDefaultValue = false)]
        public virtual string Value { get; set; }

        [DataMember(Order = 8, IsRequired = false, EmitDefaultValue = false)]
        public virtual bool Exclusive { get; set; }

        [DataMember(Order = 9, IsRequired = false, EmitDefaultValue = false)]
        public virtual OtherAnswer Other { get; set; }

        [DataMember(Order = 10, IsRequired = false, EmitDefaultValue = false)]
        public virtual bool HasHeader { get; set; }

        [DataMember(Order = 11, IsRequired = false, EmitDefaultValue = false)]
        public string DefaultImage { get; set; }

        [DataMember(Order = 12, IsRequired = false, EmitDefaultValue = false)]
        public string HoverImage { get; set; }

        [DataMember(Order = 13, IsRequired = false, EmitDefaultValue = false)]
        public string SelectedImage { get; set; }

        /// <summary>
        /// Builds a new T and assigns the twelve properties one by one; any members that T adds
        /// beyond Answer stay at their defaults. Cloning into a subclass, as in
        /// Clone&lt;HeaderAnswer&gt;(), sends the assignments to that subclass's overrides.
        /// </summary>
        public T Clone<T>() where T : Answer, new()
        {
            var c = new T
                    {
                        Code = Code,
                        Key = Key,
                        Other = Other,
                        Exclusive = Exclusive,
                        Selected = Selected,
                        Text = Text,
                        RightText = RightText,
                        Value = Value,
                        HasHeader = HasHeader,
                        DefaultImage = DefaultImage,
                        SelectedImage = SelectedImage,
                        HoverImage = HoverImage
                    };
            return c;
        }
    }
}
