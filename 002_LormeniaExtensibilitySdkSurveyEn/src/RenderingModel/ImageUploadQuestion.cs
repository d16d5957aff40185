/*
 * An OpenQuestion with a CameraOnly flag, which is left out of serialized output when false.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class ImageUploadQuestion : OpenQuestion
    {
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool CameraOnly { get; set; }
    }
}
