/*
 * Carries the details of one audio recording to upload: the question and loop context it answers,
 * its id, the file it was written to and its length.
 */
namespace CoreLibrary.MediaUpload
{
    public class AudioUploadData
    {
        public string QuestionId { get; private set; }
        public string LoopContext { get; private set; }
        public string AudioId { get; private set; }
        public string TargetFilePath { get; private set; }
        /// <summary>
        /// Length is kept as the string passed in, not parsed.
        /// </summary>
        public string Length { get; private set; }

        public AudioUploadData(string questionId, string loopContext, string audioId, string targetFilePath, string audioLength)
        {
            this.QuestionId = questionId;
            this.LoopContext = loopContext;
            this.AudioId = audioId;
            this.TargetFilePath = targetFilePath;
            this.Length = audioLength;
        }
    }
}
