/*
 * Serializable bag of five string settings for an answer's images, with no parsing, so Height and
 * Width stay text.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    [Serializable()]
    public class AnswerImagesSettings
    {
        public string DefaultImageUrl { get; set; }
        public string HoverImageUrl { get; set; }
        public string SelectImageUrl { get; set; }
        public string Height { get; set; }
        public string Width { get; set; }
    }
}
