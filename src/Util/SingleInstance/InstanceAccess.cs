/*
 * Uses C# extension blocks to give existing types static Instance and instance members. Each is a
 * forwarder evaluated on every access, with nothing cached here, and the generic blocks reach
 * every subclass of ResourceBinaryFile, XmlResourceBinaryFile and MainCharacterBase.
 */
using Game;
using Util;
using Util.Network;
using Util.SingleInstance;

/// <summary>
/// X.Instance / X.instance for the types that callers reach that way but that keep their one
/// object in SingleInstance&lt;X&gt; or MonoSingleInstanceDontDestroy&lt;X&gt; (where the other callers
/// take it from). Both forms give that same object.
/// </summary>
public static class ResourceBinaryFileAccess
{
    /// <summary>
    /// T is the type written at the call, so a subclass's Instance reads SingleInstance of that
    /// subclass, a separate closed type from SingleInstance&lt;ResourceBinaryFile&gt;.
    /// </summary>
    extension<T>(T) where T : ResourceBinaryFile, new()
    {
        public static T Instance => SingleInstance<T>.Instance;
        public static T instance => SingleInstance<T>.Instance;
        public static T GetInstance() => SingleInstance<T>.GetInstance();
    }
}

public static class XmlResourceBinaryFileAccess
{
    extension<T>(T) where T : XmlResourceBinaryFile, new()
    {
        public static T Instance => SingleInstance<T>.Instance;
        public static T instance => SingleInstance<T>.Instance;
    }
}

public static class TCPConnectionAccess
{
    extension(TCPConnection)
    {
        public static TCPConnection Instance => SingleInstance<TCPConnection>.Instance;
        public static TCPConnection instance => SingleInstance<TCPConnection>.Instance;
    }
}

public static class SkillIndicatorManagerAccess
{
    extension(SkillIndicatorManager)
    {
        public static SkillIndicatorManager Instance => SingleInstance<SkillIndicatorManager>.Instance;
        public static SkillIndicatorManager instance => SingleInstance<SkillIndicatorManager>.Instance;
    }
}

public static class DropItemPlayerAccess
{
    extension(DropItemPlayer)
    {
        public static DropItemPlayer Instance => SingleInstance<DropItemPlayer>.Instance;
        public static DropItemPlayer instance => SingleInstance<DropItemPlayer>.Instance;
    }
}

public static class SelectPanelAccess
{
    extension(SelectPanel)
    {
        // SelectPanel gets only the lower-case form, so SelectPanel.Instance does not resolve
        // through this file.
        public static SelectPanel instance => MonoSingleInstanceDontDestroy<SelectPanel>.instance;
    }
}

public static class MainCharacterBaseAccess
{
    /// <summary>
    /// As above, Derived.instance reads MonoSingleInstanceDontDestroy&lt;Derived&gt;; unlike the
    /// blocks for ResourceBinaryFile and XmlResourceBinaryFile, this one has no new() constraint.
    /// </summary>
    extension<T>(T) where T : MainCharacterBase
    {
        public static T Instance => MonoSingleInstanceDontDestroy<T>.instance;
        public static T instance => MonoSingleInstanceDontDestroy<T>.instance;
        public static T GetInstance() => MonoSingleInstanceDontDestroy<T>.GetInstance();
        public static void DestroyThis() => MonoSingleInstanceDontDestroy<T>.DestroyThis();
    }
}
