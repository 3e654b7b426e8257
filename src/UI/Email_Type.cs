/*
 * Numbers the mail actions from 1, so the value 0 names none of them.
 */
using UnityEngine;

namespace UI
{
    public enum Email_Type
    {
        Read = 1,               //阅读
        RecieveAttachment = 2,  //领取附件
        Delete = 3,             //删除
    }
}
