/*
 * Recorder states; Stopped is 0, so it is the default value.
 */
namespace RENNONOR.Core.Platform {
public enum AudioRecordState {
    Stopped,
    Recording,
    ReadyToPerformAction
}
}
