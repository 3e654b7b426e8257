/*
 * Numbers the log levels, from 0 (off) through debug and info to error.
 */
namespace CloudVoiceVideoTroops
{
    public enum logLevel
    {
        LOG_LEVEL_OFF = 0,
        LOG_LEVEL_DEBUG = 1,
        LOG_LEVEL_INFO = 2,
        LOG_LEVEL_ERROR = 3,
    }
}
