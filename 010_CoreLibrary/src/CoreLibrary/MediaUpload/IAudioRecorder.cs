/*
 * Audio recorder that can prepare, record and stop, and read a power value as a float.
 */
namespace CoreLibrary.MediaUpload
{
    public interface IAudioRecorder
    {
        void PrepareRecording();

        void Record();

        void Stop();

        float Power();
    }
}
