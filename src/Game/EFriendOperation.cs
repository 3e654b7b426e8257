namespace Game
{
    public enum EFriendOperation
    {
        /// <summary>
        /// Implicit values from 0, so None is 0 and reordering changes every later value.
        /// </summary>
        None,
        //添加好友
        Add,
        //同意添加
        AgreeAdd,
        //删除好友
        Delete,
        //添加黑名单
        InBlacklist,
        //拒绝添加
        Reject,
        //同意全部添加
        AgreeAll,
        //拒绝全部
        RejectAll
    }
}
