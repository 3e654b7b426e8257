/*
 * Declares a generic delegate that takes one argument and returns nothing.
 */
namespace CloudVoiceVideoTroops
{
    public delegate void Callback<T>(T arg1);
}
