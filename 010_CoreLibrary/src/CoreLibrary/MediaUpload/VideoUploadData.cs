/*
 * Holds one saved video capture as VideoUploadManagerBase hands it to VideoReady listeners: its
 * question, loop context, generated file name as id, stored path and mm:ss length.
 */
namespace CoreLibrary.MediaUpload
{
    public class VideoUploadData
    {
        public string QuestionId { get; set; }
        public string LoopContext { get; set; }
        public string VideoId { get; set; }
        public string TargetFilePath { get; set; }
        public string VideoLength { get; set; }

        public VideoUploadData(string questionId, string loopContext, string videoId, string targetFilePath, string videoLength)
        {
            QuestionId = questionId;
            LoopContext = loopContext;
            VideoId = videoId;
            TargetFilePath = targetFilePath;
            VideoLength = videoLength;
        }
    }
}
